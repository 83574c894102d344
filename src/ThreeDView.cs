using System;
using System.Collections.Generic;
using OpenTK;
using RalriFen.model;

namespace RalriFen.view
{
    /// <summary>
    /// A scene of the 3D view: its models and its camera. The composer's plate (cont) and the
    /// task preview (Main.jobPreview) are each one.
    /// </summary>
    public class ThreeDView
    {
        public LinkedList<ThreeDModel> models = new LinkedList<ThreeDModel>();
        /// <summary> Eye offset from the bed centre before turning; its length is the camera distance </summary>
        public Vector3 userPosition;
        /// <summary> Turn about the vertical axis and elevation of the camera, in degrees </summary>
        public float rotZ = 0, rotX = 25;
        public float zoom = 1;
        /// <summary> Pan of the looked-at point from the bed centre </summary>
        public Vector3 viewCenter = Vector3.Zero;

        public ThreeDView()
        {
            userPosition = DefaultPosition();
        }

        /// <summary> In front of the print volume at 1.6 times its diagonal, as RepetierEditor sets it </summary>
        public static Vector3 DefaultPosition()
        {
            CoolFormPrinterSettings ps = Main.printerSettings;
            float w = ps == null ? 200 : ps.PrintAreaWidth, d = ps == null ? 200 : ps.PrintAreaDepth, h = ps == null ? 210 : ps.PrintAreaHeight;
            return new Vector3(0, -1.6f * (float)Math.Sqrt(w * w + d * d + h * h), 0);
        }
    }
}
