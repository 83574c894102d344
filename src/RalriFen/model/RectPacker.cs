using System.Collections.Generic;

namespace RalriFen.model
{
    /// <summary> A rectangle for RectPacker; obj is the model it stands for. </summary>
    public class PackerRect
    {
        public int x, y, w, h;
        public object obj;

        public PackerRect(int x, int y, int w, int h, object obj)
        {
            this.x = x;
            this.y = y;
            this.w = w;
            this.h = h;
            this.obj = obj;
        }
    }

    /// <summary>
    /// Packs rectangles without overlap into an area of w x h that starts small and grows, up to
    /// a maximum, only as far as the rectangles need.
    /// </summary>
    public class RectPacker
    {
        public int w, h;
        public List<PackerRect> vRects = new List<PackerRect>();

        public RectPacker(int w, int h)
        {
            this.w = w;
            this.h = h;
        }

        /// <summary>
        /// Places r at a free spot, growing the area (the shorter side first) up to maxW x maxH.
        /// False when r cannot be placed.
        /// </summary>
        public bool addAtEmptySpotAutoGrow(PackerRect r, int maxW, int maxH)
        {
            if (r.w > maxW || r.h > maxH) return false;
            while (!addAtEmptySpot(r))
            {
                // Grows to the next size at which r could sit beside a placed rectangle.
                int nw = nextSize(true, r.w, w, maxW);
                int nh = nextSize(false, r.h, h, maxH);
                if (nw < 0 && nh < 0) return false;
                if (nw >= 0 && (w <= h || nh < 0))
                    w = nw;
                else
                    h = nh;
            }
            return true;
        }

        private int nextSize(bool horizontal, int size, int cur, int max)
        {
            if (cur >= max) return -1;
            int best = int.MaxValue;
            if (size > cur) best = size;
            foreach (PackerRect p in vRects)
            {
                int e = (horizontal ? p.x + p.w : p.y + p.h) + size;
                if (e > cur && e < best) best = e;
            }
            return best > max ? max : best;
        }

        /// <summary> Places r at the lowest, then leftmost candidate spot inside w x h. </summary>
        public bool addAtEmptySpot(PackerRect r)
        {
            List<int> xs = new List<int>();
            List<int> ys = new List<int>();
            xs.Add(0);
            ys.Add(0);
            foreach (PackerRect p in vRects)
            {
                xs.Add(p.x + p.w);
                ys.Add(p.y + p.h);
            }
            bool found = false;
            int bx = 0, by = 0;
            foreach (int cy in ys)
            {
                foreach (int cx in xs)
                {
                    if (cx + r.w > w || cy + r.h > h) continue;
                    if (found && (cy > by || (cy == by && cx >= bx))) continue;
                    if (isFree(cx, cy, r.w, r.h))
                    {
                        found = true;
                        bx = cx;
                        by = cy;
                    }
                }
            }
            if (!found) return false;
            r.x = bx;
            r.y = by;
            vRects.Add(r);
            return true;
        }

        private bool isFree(int x, int y, int rw, int rh)
        {
            foreach (PackerRect p in vRects)
            {
                if (x < p.x + p.w && p.x < x + rw && y < p.y + p.h && p.y < y + rh)
                    return false;
            }
            return true;
        }
    }
}
