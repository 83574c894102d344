/*
 * Bundles the composer and the 3D control so an undo-redo memento can reach both through one
 * target.
 */
using RalriFen.model;
using LidorSystems.IntegralUI.Lists;

namespace RalriFen.view
{
    public class STLTreeListView
    {
        public STLComposer Composer;
        public ThreeDControl Control;

        public STLTreeListView(STLComposer composer, ThreeDControl control)
        {
            this.Composer = composer;
            this.Control = control;
        }
    }
}
