using GenericUndoRedo;
using RalriFen.model;
using LidorSystems.IntegralUI.Lists;
using OpenTK;

namespace RalriFen.view
{
	/// <summary>
	/// Base for the STL mementos; the target is the view wrapper, so each restore can reach both
	/// the composer's tree and the 3D control.
	/// </summary>
	abstract class STLMemento : IMemento<STLTreeListView>
	{
		#region IMemento<STLTreeListView> Members

		/// <summary>
		/// Implementations return a memento that puts back the values they overwrite.
		/// </summary>
		public abstract IMemento<STLTreeListView> Restore(STLTreeListView target);

		#endregion
	}//class STLMemento

	class MoveSTLMemento: STLMemento
	{
		/// <summary>
		/// Only x and y of the position are kept, so restoring a move leaves z as it is.
		/// </summary>
		private int index;
		private float yPos;
		private float xPos;
		
		public MoveSTLMemento(int index, Coord3D position)
        {
            this.xPos = position.x;
            this.yPos = position.y;
             this.index = index;
        }

		public override IMemento<STLTreeListView> Restore(STLTreeListView target)
		{
			TreeListViewNode node = target.Composer.treeSTLObjects.Nodes[this.index];
            STL stl = node.Tag as STL;

            Coord3D cPosition = stl.Position;
			
			// Built before the assignments below because its constructor copies the current x and
			// y into floats at this moment, so the inverse keeps the old position.
			IMemento<STLTreeListView> inverse = new MoveSTLMemento(this.index, cPosition);
            stl.Position.x = this.xPos;
            stl.Position.y = this.yPos;
            target.Composer.updateSTLState(stl);
            target.Control.UpdateChanges();
            target.Control.PrepareScreenShotView();
            return inverse;
		}
	}//class MoveSTLMemento

    class RotationSTLMemento : STLMemento
    {
        private int index;
        private float xAngle;
        private float yAngle;
        private float zAngle;
        private float xPos;
        private float yPos;
        private float zPos;
		/// <summary>
		/// Matrix handed to the STL on restore; the inverse memento carries its inverse, so
		/// restoring back and forth alternates between the two transforms.
		/// </summary>
		private OpenTK.Matrix4 _matrix;

        public RotationSTLMemento(int index, Coord3D rotation, Coord3D position, OpenTK.Matrix4 matrix)
        {
			this._matrix = matrix;

            this.xAngle = rotation.x;
            this.yAngle = rotation.y;
            this.zAngle = rotation.z;
            this.xPos = position.x;
            this.yPos = position.y;
            this.zPos = position.z;
            this.index = index;
        }

        public override IMemento<STLTreeListView> Restore(STLTreeListView target)
        {
            TreeListViewNode node = target.Composer.treeSTLObjects.Nodes[this.index];
            STL stl = node.Tag as STL;

            Coord3D cRotation = stl.Rotation;
            Coord3D cPosition = stl.Position;

            // Captured from the current rotation and position before they are overwritten, with
            // the inverted matrix so the reverse step undoes the transform applied here.
            IMemento<STLTreeListView> inverse = new RotationSTLMemento(this.index, cRotation, cPosition, OpenTK.Matrix4.Invert(this._matrix));
			// The matrix is set as invTrans before restoreSTLtransformation runs, and the stored
			// angles and position are written only after that call.
			stl.invTrans = _matrix;
			stl.restoreSTLtransformation();

            stl.Rotation.x = this.xAngle;
            stl.Rotation.y = this.yAngle;
            stl.Rotation.z = this.zAngle;

            stl.Position.x = this.xPos;
            stl.Position.y = this.yPos;
            stl.Position.z = this.zPos;

			stl.ForceViewRegeneration();

            target.Composer.updateSTLState(stl);
			// Unlike a move, rotation and scaling also recompute the composer's dimensions after
			// the state update.
			target.Composer.UpdateSTLDimensions();
            target.Control.UpdateChanges();
            target.Control.PrepareScreenShotView();
            return inverse;
        }
    }//class RotationSTLMemento

	/// <summary>
	/// Same steps as the rotation memento, with scale factors in place of angles.
	/// </summary>
	class ScaleSTLMemento : STLMemento
	{
		private int index;
		private float xScale;
		private float yScale;
		private float zScale;
		private float xPos;
		private float yPos;
		private float zPos;
		private OpenTK.Matrix4 _matrix;

		public ScaleSTLMemento(int index, Coord3D scale, Coord3D position, OpenTK.Matrix4 matrix)
		{
			this._matrix = matrix;
			this.xScale = scale.x;
			this.yScale = scale.y;
			this.zScale = scale.z;
			this.xPos = position.x;
			this.yPos = position.y;
			this.zPos = position.z;
			this.index = index;
		}

		public override IMemento<STLTreeListView> Restore(STLTreeListView target)
		{
			TreeListViewNode node = target.Composer.treeSTLObjects.Nodes[this.index];
			STL stl = node.Tag as STL;

			Coord3D cScale = stl.Scale;
			Coord3D cPosition = stl.Position;

			IMemento<STLTreeListView> inverse = new ScaleSTLMemento(this.index, cScale, cPosition, OpenTK.Matrix4.Invert(this._matrix));
			stl.invTrans = _matrix;
			stl.restoreSTLtransformation();

			stl.Scale.x = this.xScale;
			stl.Scale.y = this.yScale;
			stl.Scale.z = this.zScale;

			stl.Position.x = this.xPos;
			stl.Position.y = this.yPos;
			stl.Position.z = this.zPos;

			stl.ForceViewRegeneration();

			target.Composer.updateSTLState(stl);
			target.Composer.UpdateSTLDimensions();
			target.Control.UpdateChanges();
			target.Control.PrepareScreenShotView();
			return inverse;
		}
	}//class ScaleSTLMemento
}//namespace RalriFen.view
