/*
 * Tests of PhysicsForm. They reach its private handlers through Support.Call and its private
 * controls through Support.Field, then read the native state through Support.Get, Support.Native
 * and CLREntityParser. Each test builds its own form. The ids asserted start at 1 in each test, so
 * each form begins with no entities. Group, Select and Key wrap the tree and keyboard steps that
 * the tests repeat.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Engine.Entity;
using Engine.GraphicsEngine;
using Engine.PhysicsEngine;
using Engine.Properties;
using Phy350Simulation;
using Xunit;

namespace Engine.Tests
{
	/// <summary>The form's jobs, as its buttons, menus, keys and mouse call them (needs a display).</summary>
	public unsafe class FormTests
	{
		/// <summary>
		/// The texts of the child nodes under one top-level node of the object tree.
		/// </summary>
		private static string[] Group(PhysicsForm form, int index)
		{
			return Support.Field<TreeView>(form, "ObjectList").Nodes[index].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		/// <summary>
		/// An item below 0 selects the group header itself instead of a body under it.
		/// </summary>
		private static void Select(PhysicsForm form, int group, int item)
		{
			TreeView tree = Support.Field<TreeView>(form, "ObjectList");
			tree.SelectedNode = item < 0 ? tree.Nodes[group] : tree.Nodes[group].Nodes[item];
		}

		private static void Key(PhysicsForm form, Keys key)
		{
			// Sends the key as a KeyDown raised by the form itself.
			Support.Call(form, "lKeyDown", form, new KeyEventArgs(key));
		}

		[Fact]
		public void TheTreeListsEachBodyInItsGroups()
		{
			using (PhysicsForm form = new PhysicsForm())
			{
				// The ids follow the order of the five adding calls, 1 to 5. The unnamed entity
				// shows as ">1) " under Undefined Objects. Bodies 3 and 4 are listed under both
				// Rigid Objects and Soft Objects, and the camera, id 5, is listed under Cameras.
				Assert.Equal("Phy350 - Physics Engine - Jordan Avery", form.Text);
				Engine.AddEntity();
				Support.Call(form, "RigidObjectButton_Click", form, EventArgs.Empty);
				Support.Call(form, "SoftObjectButton_Click", form, EventArgs.Empty);
				Support.Call(form, "AddObjectButton_Click", form, EventArgs.Empty);
				Support.Call(form, "addCameraToolStripMenuItem_Click", form, EventArgs.Empty);
				Assert.Equal(new[] { "Undefined Objects", "Rigid Objects", "Soft Objects", "Cameras", "Lights" }, Support.Field<TreeView>(form, "ObjectList").Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal(new[] { ">1) " }, Group(form, 0));
				Assert.Equal(new[] { ">2) Cube", ">3) Soft Sphere", ">4) Soft Torus" }, Group(form, 1));
				Assert.Equal(new[] { ">3) Soft Sphere", ">4) Soft Torus" }, Group(form, 2));
				Assert.Equal(new[] { ">5) Orbital Camera" }, Group(form, 3));
				form.Draw();
			}
		}

		[Fact]
		public void KeysActOnTheSelectedBodyAndNotOnAGroupHeader()
		{
			using (PhysicsForm form = new PhysicsForm())
			{
				Support.Call(form, "RigidObjectButton_Click", form, EventArgs.Empty);
				// With the group header selected, W must leave body 1's y acceleration at 0.
				Select(form, 1, -1);
				Key(form, Keys.W);
				PhysicsProperty* body = Support.Get<PhysicsProperty>(1u, PhysicsProperty.TypeID);
				Assert.Equal(0f, body->_acceleration.y);
				Select(form, 1, 0);
				Key(form, Keys.W);
				Key(form, Keys.Space);
				Key(form, Keys.NumPad4);
				// After W, Space and NumPad4 on the selected body, x stays 0, y is 20, z is 40 and
				// the angular velocity's x is -0.1.
				Assert.Equal(new[] { 0f, 20f, 40f, -0.1f }, new[] { body->_acceleration.x, body->_acceleration.y, body->_acceleration.z, body->_angularVelocity.x });
			}
		}

		[Fact]
		public void QPausesAndEStepsOnceWhilePaused()
		{
			using (PhysicsForm form = new PhysicsForm())
			{
				// _steps counts the native engine's steps. The first Draw makes 1. After 'q' two
				// Draws leave it at 1, and 'e' alone raises it to 2. The second 'q', then 'e' and
				// a Draw, add only one more, reaching 3.
				PhysicsEngine.PhysicsEngine* engine = Support.Native(Support.Field<ManagedPhysics>(form, "_physics"));
				form.Draw();
				Assert.Equal(1u, engine->_steps);
				Support.Call(form, "lKeyPress", form, new KeyPressEventArgs('q'));
				form.Draw();
				form.Draw();
				Assert.Equal(1u, engine->_steps);
				Support.Call(form, "lKeyPress", form, new KeyPressEventArgs('e'));
				Assert.Equal(2u, engine->_steps);
				Support.Call(form, "lKeyPress", form, new KeyPressEventArgs('q'));
				Support.Call(form, "lKeyPress", form, new KeyPressEventArgs('e'));
				form.Draw();
				Assert.Equal(3u, engine->_steps);
			}
		}

		[Fact]
		public void TheSoftBodyEditorAppliesKAndTheGas()
		{
			using (PhysicsForm form = new PhysicsForm())
			{
				// The soft body made here is id 1. Double-clicking it in the tree opens the one
				// SoftEditor.
				Support.Call(form, "SoftObjectButton_Click", form, EventArgs.Empty);
				Select(form, 2, 0);
				Support.Call(form, "ObjectList_DoubleClick", form, EventArgs.Empty);
				SoftEditor editor = Application.OpenForms.OfType<SoftEditor>().Single();
				Support.Field<NumericUpDown>(editor, "kEntry").Value = 7m;
				Support.Field<NumericUpDown>(editor, "tEntry").Value = 64m;
				Support.Call(editor, "applyButton_Click", editor, EventArgs.Empty);
				editor.Close();
				PhysicsMesh* mesh = Support.Get<PhysicsMesh>(1u, PhysicsMesh.TypeID);
				Assert.Equal(7f, new CLREntityParser(1u).K);
				// _T takes the 64 entered in tEntry, and K the 7 entered in kEntry. _n and _R must
				// hold the values listed.
				Assert.Equal(new[] { 20.172592f, 8.314472f, 64f }, new[] { mesh->_n, mesh->_R, mesh->_T });
			}
		}

		[Fact]
		public void TheWheelAndADragMoveTheCameraAndRemoveCameraTakesItOut()
		{
			using (PhysicsForm form = new PhysicsForm())
			{
				form.Show();
				Panel panel = Support.Field<SplitContainer>(form, "mainContainer").Panel2;
				// This wheel turn and drag come before any camera exists.
				Support.Call(form, "lMouseWheel", form, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
				Support.Call(form, "lMouseDrag", form, new MouseEventArgs(MouseButtons.Left, 0, 10, 10, 0));
				Support.Call(form, "addCameraToolStripMenuItem_Click", form, EventArgs.Empty);
				uint id = Support.Field<ManagedGraphics>(form, "_graphics").GetCameraID();
				CLREntityParser camera = new CLREntityParser(id);
				Assert.True(camera.Has(RadialCamera.TypeID));
				// The new camera's radius is 5. One wheel notch of 120 takes it to 6.2.
				Assert.Equal(5f, camera.Radius, 5);
				Support.Call(form, "lMouseWheel", form, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
				Assert.Equal(6.2f, camera.Radius, 5);
				float yaw = camera.Yaw;
				// A click at the panel's far corner and then a drag to 0,0 turns the yaw by pi and
				// sets the pitch to pi.
				Support.Call(form, "lMouseClick", form, new MouseEventArgs(MouseButtons.Left, 1, panel.Width, panel.Height, 0));
				Support.Call(form, "lMouseDrag", form, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
				Assert.Equal(yaw + (float)System.Math.PI, camera.Yaw, 4);
				Assert.Equal((float)System.Math.PI, camera.Pitch, 4);
				Support.Call(form, "removeCameraToolStripMenuItem_Click", form, EventArgs.Empty);
				// Once the camera is removed, the manager no longer finds its id and the Cameras
				// group is empty.
				Assert.True(EntityManager.GetEntity(Module1.ENTITY_MANAGER, id) == null);
				Assert.Empty(Group(form, 3));
				form.Draw();
			}
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			PhysicsForm form = new PhysicsForm();
			form.Show();
			Support.Call(form, "exitToolStripMenuItem_Click", form, EventArgs.Empty);
			// The form is not disposed here; the exit item only has to hide it.
			Assert.False(form.Visible);
		}
	}
}
