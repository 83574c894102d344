using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RalriFen.model
{
    /// <summary>
    /// Reads the meshes of a .3ds file: the chunk tree 0x4D4D main, 0x3D3D editor, 0x4000 named
    /// object, 0x4100 mesh, 0x4110 vertices and 0x4120 faces. Other chunks are skipped.
    /// </summary>
    public class _3DSLoader
    {
        public class _3DVertex
        {
            public float X, Y, Z;
        }

        public class _3DFace
        {
            public int Vertex1, Vertex2, Vertex3;
        }

        public class _3DObject
        {
            public string Name = "";
            internal List<_3DVertex> vertices = new List<_3DVertex>();
            internal List<_3DFace> faces = new List<_3DFace>();

            public int GetFaceCount() { return faces.Count; }
            public _3DFace GetFace(int i) { return faces[i]; }
            public _3DVertex GetVertex(int i) { return vertices[i]; }
        }

        public class _3DScene
        {
            internal List<_3DObject> objects = new List<_3DObject>();

            public int GetObjectCount() { return objects.Count; }
            public IEnumerable<_3DObject> GetObjects() { return objects; }
        }

        public _3DScene Load(string filename)
        {
            _3DScene scene = new _3DScene();
            using (BinaryReader br = new BinaryReader(File.OpenRead(filename)))
            {
                ReadChunks(br, br.BaseStream.Length, scene, null);
            }
            return scene;
        }

        private void ReadChunks(BinaryReader br, long end, _3DScene scene, _3DObject obj)
        {
            // A chunk header is 6 bytes: a 2-byte id and a 4-byte length, both little-endian as
            // BinaryReader reads them. Fewer than 6 bytes left before end ends this level.
            while (br.BaseStream.Position + 6 <= end)
            {
                long start = br.BaseStream.Position;
                ushort id = br.ReadUInt16();
                uint len = br.ReadUInt32();
                // len includes the 6 header bytes, so a chunk with len 6 has no content.
                long chunkEnd = start + len;
                // A bad length stops this level. The caller then seeks past its own chunk, so
                // parsing resumes after the parent.
                if (len < 6 || chunkEnd > end) break;
                switch (id)
                {
                    case 0x4D4D:
                    case 0x3D3D:
                        ReadChunks(br, chunkEnd, scene, obj);
                        break;
                    case 0x4000:
                        {
                            _3DObject o = new _3DObject();
                            StringBuilder sb = new StringBuilder();
                            byte c;
                            // The object name ends with a 0 byte or at the end of the chunk. Each
                            // byte becomes the char of the same code, 0 to 255.
                            while (br.BaseStream.Position < chunkEnd && (c = br.ReadByte()) != 0)
                                sb.Append((char)c);
                            o.Name = sb.ToString();
                            // The mesh chunks follow the name inside the same chunk and fill o.
                            ReadChunks(br, chunkEnd, scene, o);
                            // Only objects that hold a mesh are kept (lights and cameras are not).
                            if (o.faces.Count > 0) scene.objects.Add(o);
                        }
                        break;
                    case 0x4100:
                        ReadChunks(br, chunkEnd, scene, obj);
                        break;
                    case 0x4110:
                        // Vertex and face lists outside a named object are ignored.
                        if (obj != null)
                        {
                            // The counts are 16-bit, so an object holds at most 65535 vertices and
                            // 65535 faces.
                            int n = br.ReadUInt16();
                            for (int i = 0; i < n; i++)
                            {
                                _3DVertex v = new _3DVertex();
                                v.X = br.ReadSingle();
                                v.Y = br.ReadSingle();
                                v.Z = br.ReadSingle();
                                obj.vertices.Add(v);
                            }
                        }
                        break;
                    case 0x4120:
                        if (obj != null)
                        {
                            int n = br.ReadUInt16();
                            for (int i = 0; i < n; i++)
                            {
                                _3DFace f = new _3DFace();
                                // The indices point into this object's own vertex list.
                                f.Vertex1 = br.ReadUInt16();
                                f.Vertex2 = br.ReadUInt16();
                                f.Vertex3 = br.ReadUInt16();
                                br.ReadUInt16(); // face flags
                                obj.faces.Add(f);
                            }
                        }
                        break;
                }
                // Seeking to chunkEnd after every chunk skips unknown chunks and any unread rest,
                // such as the sub-chunks that follow a face list.
                br.BaseStream.Position = chunkEnd;
            }
        }
    }
}
