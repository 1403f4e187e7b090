/*
 * Hosts the simulation window. The constructor starts the engine, binds a renderer to the
 * right-hand panel and creates a physics world; Draw is then called repeatedly from outside to
 * render and, unless paused, to advance physics by a fixed step. Mouse input orbits and zooms
 * whichever camera the renderer reports as current. Keys push or spin the entity selected in the
 * tree. Each button or menu item that creates or removes something rebuilds the tree from the
 * engine's entity list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Engine;
using Engine.Entity;
using Engine.GraphicsEngine;
using Engine.PhysicsEngine;

namespace Phy350Simulation
{
    public partial class PhysicsForm : Form
    {
		/// <summary>
		/// Indexes of the group nodes in ObjectList, valid only while UpdateObjectList adds its
		/// group nodes in this order. The fifth group, Lights, has no constant and never receives
		/// entities.
		/// </summary>
		private const int UndefinedChild = 0;
		private const int RigidChild = 1;
		private const int SoftChild = 2;
		private const int CameraChild = 3;

		private ManagedGraphics _graphics;
		private ManagedPhysics _physics;
		
		/// <summary>
		/// Last left-button position over the view panel, set on press and after each drag step so
		/// a drag rotates by the movement since the previous event.
		/// </summary>
		private Point _lastMousePosition;

		/// <summary>
		/// When false, Draw renders without stepping physics; the q key toggles it.
		/// </summary>
		bool _running;

        public PhysicsForm()
        {
            InitializeComponent();

			// Lets the form see key events before the focused control, so the entity controls work
			// whether the tree or the view panel has focus.
			this.KeyPreview = true;

			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.lMouseWheel);
			this.mainContainer.Panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lMouseClick);
			this.mainContainer.Panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lMouseDrag);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lKeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lKeyPress);

			// The engine is initialized before the graphics and physics wrappers are created, and
			// the panel handle passed here makes rendering go into Panel2.
			Engine.Engine.Initialize();
			
			_graphics = new ManagedGraphics(this.mainContainer.Panel2.Handle);
			_physics = new ManagedPhysics();
			
			_running = true;

			UpdateObjectList();
        }

		/// <summary>
		/// Called once per pass of the loop in Program.Main; the physics step is always 16, not
		/// measured elapsed time, so simulation speed follows the frame rate.
		/// </summary>
		public void Draw()
		{
			_graphics.Update();
			if (_running)
			{
				_physics.Update(16);
			}
		}

		/// <summary>
		/// Rebuilds the whole tree, so selection and expansion are lost on each call, and group
		/// nodes carry ID 0. An entity lands in every group whose test it passes, e.g. one with
		/// physics, graphics and soft-body properties shows under both Rigid and Soft.
		/// </summary>
		private void UpdateObjectList()
		{
			ObjectList.Nodes.Clear();
			ObjectList.Nodes.Add(new ObjectNode(0, "Undefined Objects"));
			ObjectList.Nodes.Add(new ObjectNode(0, "Rigid Objects"));
			ObjectList.Nodes.Add(new ObjectNode(0, "Soft Objects"));
			ObjectList.Nodes.Add(new ObjectNode(0, "Cameras"));
			ObjectList.Nodes.Add(new ObjectNode(0, "Lights"));

			foreach (CLREntityParser entity in Engine.Engine.GetEntityList())
			{
				if (entity.Has(PhysicsProperty.TypeID) && entity.Has(GraphicsProperty.TypeID))
				{
					ObjectList.Nodes[RigidChild].Nodes.Add(new ObjectNode(entity.ID, ">" + entity.ID + ") " + entity.Name));
				}
				if (entity.Has(SoftBodyProperty.TypeID))
				{
					ObjectList.Nodes[SoftChild].Nodes.Add(new ObjectNode(entity.ID, ">" + entity.ID + ") " + entity.Name));
				}
				if (entity.Has(CameraProperty.TypeID))
				{
					ObjectList.Nodes[CameraChild].Nodes.Add(new ObjectNode(entity.ID, ">" + entity.ID + ") " + entity.Name));
				}
				if (!entity.Has(PhysicsProperty.TypeID) && !entity.Has(CameraProperty.TypeID))
				{
					ObjectList.Nodes[UndefinedChild].Nodes.Add(new ObjectNode(entity.ID, ">" + entity.ID + ") " + entity.Name));
				}
			}
		}

		private void lMouseWheel(object sender, MouseEventArgs e)
		{
			// Wheel Delta is typically 120 per notch, so one notch forward raises the current
			// camera's radius by 1.2 and one notch back lowers it by 1.2.
			CLREntityParser camera = new CLREntityParser(_graphics.GetCameraID());
			camera.Radius += 0.01f * e.Delta;
		}

		private void lMouseClick(object sender, MouseEventArgs e)
		{
			// Moves focus onto the view panel; ObjectList keeps its selected node, so keys still
			// act on that entity.
			this.mainContainer.Panel2.Select();
			if (e.Button == MouseButtons.Left)
			{
				_lastMousePosition = e.Location;
			}
		}

		private void lMouseDrag(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Delta is previous minus current, so dragging right gives a negative X delta and
				// lowers yaw. A drag across the panel's full width changes yaw by π, e.g. 326 px
				// on a 652 px wide panel adds π/2.
				Point deltaPosition = new Point(_lastMousePosition.X - e.Location.X, _lastMousePosition.Y - e.Location.Y);
				
				_lastMousePosition = e.Location;

				CLREntityParser camera = new CLREntityParser(_graphics.GetCameraID());
				camera.Yaw += deltaPosition.X * (float)Math.PI / (float)this.mainContainer.Panel2.Width;
				camera.Pitch += deltaPosition.Y * (float)Math.PI / (float)this.mainContainer.Panel2.Height;
			}
		}

		private void lKeyDown(object sender, KeyEventArgs k)
		{
			// Nothing happens until a tree node is selected; with a group node selected, the
			// parser is built for ID 0.
			if (ObjectList.SelectedNode == null)
			{
				return;
			}
			CLREntityParser entity = new CLREntityParser(((ObjectNode)ObjectList.SelectedNode).ObjectID);
			// Each KeyDown carries one key code, so at most one branch runs per event; holding a
			// key repeats KeyDown and applies the push on every repeat.
			if (k.KeyCode == Keys.W)
			{
				entity.ApplyAcceleration(0f, 20f, 0f);
			}
			if (k.KeyCode == Keys.S)
			{
				entity.ApplyAcceleration(0f, -20f, 0f);
			}
			if (k.KeyCode == Keys.A)
			{
				entity.ApplyAcceleration(-20f, 0f, 0f);
			}
			if (k.KeyCode == Keys.D)
			{
				entity.ApplyAcceleration(20f, 0f, 0f);
			}
			if (k.KeyCode == Keys.Space)
			{
				entity.ApplyAcceleration(0f, 0f, 40f);
			}
			if (k.KeyCode == Keys.NumPad8)
			{
				entity.AddAngularVelocity(0f, -0.1f, 0f);
			}
			if (k.KeyCode == Keys.NumPad2)
			{
				entity.AddAngularVelocity(0f, 0.1f, 0f);
			}
			if (k.KeyCode == Keys.NumPad4)
			{
				entity.AddAngularVelocity(-0.1f, 0f, 0f);
			}
			if (k.KeyCode == Keys.NumPad6)
			{
				entity.AddAngularVelocity(0.1f, 0f, 0f);
			}
			if (k.KeyCode == Keys.NumPad7)
			{
				entity.AddAngularVelocity(0f, 0f, -0.1f);
			}
			if (k.KeyCode == Keys.NumPad9)
			{
				entity.AddAngularVelocity(0f, 0f, 0.1f);
			}
		}

		/// <summary>
		/// KeyPress sees characters, so only lowercase q and e match; with Shift or Caps Lock the
		/// keys are ignored.
		/// </summary>
		private void lKeyPress(object sender, KeyPressEventArgs k)
		{
			if (k.KeyChar == 'q')
			{
				_running = !_running;
			}

			// Single-steps physics by the same 16 used in Draw, and only while paused.
			if (k.KeyChar == 'e' && !_running)
			{
				_physics.Update(16);
			}
		}

		/// <summary>
		/// Each add button creates the entity through GeometryConstruction and then rebuilds the
		/// tree so the new entity can be selected.
		/// </summary>
		private void AddObjectButton_Click(object sender, EventArgs e)
		{
			GeometryConstruction.CreateSoftTorus(50.0f, 100.0f, 20.172592f, 8.314472f, 32.0f, 3f, 5f, 16, 16);
            UpdateObjectList();
		}

		private void RigidObjectButton_Click(object sender, EventArgs e)
		{
			GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 0f, 0f, 1f, 1f, 1f);
			UpdateObjectList();
		}

		private void SoftObjectButton_Click(object sender, EventArgs e)
		{
			GeometryConstruction.CreateSoftSphere(50f, 50f, 20.172592f, 8.314472f, 32.0f, 1.0f, 8, 8);
			UpdateObjectList();
		}

		private void addCameraToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The tree is rebuilt after camera changes so the Cameras group matches the engine.
			_graphics.AddCamera(-5f, 0f, 0f, 0.785f, 1.3333334f, 1f, 1000f);
			UpdateObjectList();
		}

		private void removeCameraToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_graphics.RemoveCamera();
			UpdateObjectList();
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this, Text, "About");
		}

		/// <summary>
		/// Only soft-body entities open an editor; each double-click opens a new modeless
		/// SoftEditor bound to that entity.
		/// </summary>
		private void ObjectList_DoubleClick(object sender, EventArgs e)
		{
			if (ObjectList.SelectedNode == null)
			{
				return;
			}
			CLREntityParser entity = new CLREntityParser(((ObjectNode)ObjectList.SelectedNode).ObjectID);
			if (entity.Has(SoftBodyProperty.TypeID))
			{
				SoftEditor editor = new SoftEditor(entity);
				editor.Show();
			}
		}
    }

	/// <summary>
	/// Tree node that carries an engine entity ID, so handlers can build a CLREntityParser from the
	/// selected node.
	/// </summary>
	class ObjectNode : TreeNode
	{
		private uint _objectID;
		public ObjectNode(uint oid, string name)
			: base(name)
		{
			this._objectID = oid;
		}

		public uint ObjectID
		{
			get
			{
				return this._objectID;
			}
			set
			{
				this._objectID = value;
			}
		}
	}
}
