/*
 * Checks the native graphics engine and a radial camera through raw pointers. The first test
 * counts frames after updates. The second checks where the view matrix sends chosen points. The
 * frame test reaches the native engine through a private field of the managed wrapper.
 */
using System;
using Engine.GraphicsEngine;
using Engine.Math;
using Engine.Memory;
using Engine.Properties;
using Xunit;

namespace Engine.Tests
{
	public unsafe class GraphicsTests
	{
		[Fact]
		public void EachFrameRaisesTheCounterByOne()
		{
			Engine.Initialize();
			ManagedGraphics graphics = new ManagedGraphics(IntPtr.Zero);
			graphics.AddCamera(-5f, 0f, 0f, 0.785f, 1.3333334f, 1f, 1000f);
			GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 0f, 0f, 1f, 1f, 1f);
			GeometryConstruction.CreateSoftSphere(50f, 50f, 20.172592f, 8.314472f, 32f, 1f, 8, 8);
			// Reads the private _graphicsEngine handle by reflection to reach the native counter,
			// so renaming that field breaks this line.
			GraphicsEngine.GraphicsEngine* engine = GraphicsHandle.op_MemberSelection(Support.Field<GraphicsHandle>(graphics, "_graphicsEngine"));
			graphics.Update();
			graphics.Update();
			Assert.Equal(2u, Module1.GraphicsEngineCounter(engine));
		}

		[Fact]
		public void TheViewLooksFromTheOrbitAtTheOrigin()
		{
			RadialCamera* camera = Factory.Create<RadialCamera>();
			camera->_radius = 5f;
			camera->_yaw = (float)System.Math.PI / 2f;
			camera->_pitch = (float)System.Math.PI / 6f;
			Matrix* view = GraphicsEngine.GraphicsEngine.ViewMatrix(Factory.Create<Matrix>(), camera);
			Vector4* point = Factory.Create<Vector4>();
			Vector4* result = Factory.Create<Vector4>();
			// With radius 5, yaw π/2 and pitch π/6, the origin must land 5 units along the view's
			// z axis.
			Module1.MultiplyMatrixVector4(result, view, Module1.SetVector4XYZW(point, 0f, 0f, 0f, 1f));
			Assert.Equal(new[] { 0f, 0f, 5f }, new[] { (float)System.Math.Round(result->x, 4), (float)System.Math.Round(result->y, 4), (float)System.Math.Round(result->z, 4) });
			// The eye: 5 cos 30° along y, 5 sin 30° up.
			Module1.MultiplyMatrixVector4(result, view, Module1.SetVector4XYZW(point, 0f, 4.330127f, 2.5f, 1f));
			Assert.Equal(0f, Module1.GetVector4Length(result), 4);
			// Up in the world stays up in the view.
			Module1.MultiplyMatrixVector4(result, view, Module1.SetVector4XYZW(point, 0f, 0f, 1f, 0f));
			Assert.True(result->y > 0f);
		}
	}
}
