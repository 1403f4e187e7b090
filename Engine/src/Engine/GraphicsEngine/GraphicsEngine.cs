using System;
using System.Runtime.InteropServices;
using Engine.Entity;
using Engine.Math;
using Engine.Properties;

namespace Engine.GraphicsEngine
{
	/// <summary>
	/// Draws the scene through the Direct3D device: the id of the camera entity +0, the device
	/// +56, the window +60, the frames drawn +72, and the matrices of the frame under way +76
	/// (the matrix helpers of Module1 reach their operands through 4-byte addresses, so the
	/// matrices lie in the engine).
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 268)]
	public unsafe struct GraphicsEngine
	{
		[FieldOffset(0)] public uint _ID;
		[FieldOffset(56)] public int _device;
		[FieldOffset(60)] public int _hWnd;
		[FieldOffset(72)] public uint _frames;
		[FieldOffset(76)] public Matrix _matrix;
		[FieldOffset(140)] public Matrix _turn;
		[FieldOffset(204)] public D3DXMATRIX _transposed;

		public static void Initialize(GraphicsEngine* engine, IntPtr hWnd)
		{
			Module1.ResetGraphicsEngine(engine);
			engine->_hWnd = (int)hWnd;
			engine->_device = (int)IDirect3DDevice9.Create(engine->_hWnd);
		}

		/// <summary>
		/// Draws one frame: the view and projection of the camera entity _ID, then every entity
		/// with a graphics property at its position and rotation (a soft body's vertices where its
		/// physics vertices stand now), and counts the frame.
		/// </summary>
		public static void Update(GraphicsEngine* engine)
		{
			IDirect3DDevice9* device = (IDirect3DDevice9*)engine->_device;
			Matrix* matrix = &engine->_matrix;
			Entity.Entity* camera = EntityManager.GetEntity(Module1.ENTITY_MANAGER, engine->_ID);
			RadialCamera* lens = camera == null ? null : (RadialCamera*)Entity.Entity.GetProperty(camera, RadialCamera.TypeID);
			if (lens != null)
			{
				SetTransform(engine, D3DTRANSFORMSTATETYPE.D3DTS_VIEW, ViewMatrix(matrix, lens));
				SetTransform(engine, D3DTRANSFORMSTATETYPE.D3DTS_PROJECTION, ProjectionMatrix(matrix, lens));
			}
			std.EntityListStorage._Node* head = EntityManager.Head(Module1.ENTITY_MANAGER);
			for (std.EntityListStorage._Node* node = head == null ? null : EntityManager.Next(head); node != head; node = EntityManager.Next(node))
			{
				Entity.Entity* entity = Module1.GetNodeValue(node);
				Properties.Geometry* geometry = (Properties.Geometry*)Entity.Entity.GetProperty(entity, Properties.Geometry.TypeID);
				if (geometry == null)
					continue;
				PhysicsMesh* mesh = (PhysicsMesh*)Entity.Entity.GetProperty(entity, PhysicsMesh.TypeID);
				Module1.SetMatrixIdentity(matrix);
				if (mesh != null)
				{
					for (uint i = 0u; i < Module1.GetPhysicsVertexCount(&mesh->_vertices) && i < Module1.GetVertexCount(&geometry->_vertices); i++)
						Module1.GetVertexAt(&geometry->_vertices, i)->Position = Module1.GetPhysicsVertexAt(&mesh->_vertices, i)->_position;
				}
				else
				{
					WorldMatrix(matrix, &engine->_turn, (Position3D*)Entity.Entity.GetProperty(entity, Position3D.TypeID), (Rotation3D*)Entity.Entity.GetProperty(entity, Rotation3D.TypeID));
				}
				SetTransform(engine, D3DTRANSFORMSTATETYPE.D3DTS_WORLD, matrix);
				IDirect3DDevice9.DrawIndexedPrimitiveUP(device, Module1.GetVertexCount(&geometry->_vertices), Module1.GetTriangleCount(&geometry->_triangles), (void*)*(int*)((nint)(&geometry->_triangles) + 4), (void*)*(int*)((nint)(&geometry->_vertices) + 4), 56u);
			}
			IDirect3DDevice9.Present(device);
			engine->_frames++;
		}

		/// <summary>
		/// The engine's matrices act on column vectors; Direct3D's on row vectors, so each goes
		/// over transposed.
		/// </summary>
		private static void SetTransform(GraphicsEngine* engine, D3DTRANSFORMSTATETYPE state, Matrix* matrix)
		{
			Module1.CopyToD3DXMatrix(Module1.Transpose(matrix, matrix), &engine->_transposed);
			IDirect3DDevice9.SetTransform((IDirect3DDevice9*)engine->_device, state, &engine->_transposed);
		}

		/// <summary>
		/// The view from the camera's eye, at its radius from the origin turned by its yaw about z
		/// and its pitch above the xy plane, looking at the origin with z up: the origin lands at
		/// (0, 0, radius) in front of the eye.
		/// </summary>
		internal static Matrix* ViewMatrix(Matrix* view, RadialCamera* camera)
		{
			Vector3 eye, forward, right, up, z;
			float cosPitch = Module1.cosf(camera->_pitch);
			Module1.SetVector3(&eye, camera->_radius * cosPitch * Module1.cosf(camera->_yaw), camera->_radius * cosPitch * Module1.sinf(camera->_yaw), camera->_radius * Module1.sinf(camera->_pitch));
			Module1.SetVector3(&forward, -cosPitch * Module1.cosf(camera->_yaw), -cosPitch * Module1.sinf(camera->_yaw), -Module1.sinf(camera->_pitch));
			Module1.SetVector3(&z, 0f, 0f, 1f);
			Module1.Vector3Cross(&right, &z, &forward);
			float length = Module1.Vector3Length(&right);
			// Straight above or below the origin, yaw alone gives the right-hand direction.
			if (length < 1e-6f)
				Module1.SetVector3(&right, -Module1.sinf(camera->_yaw), Module1.cosf(camera->_yaw), 0f);
			else
				Module1.Vector3Divide(&right, &right, length);
			Module1.Vector3Cross(&up, &forward, &right);
			return Module1.SetMatrixElements(view,
				right.x, right.y, right.z, -Module1.Vector3Dot(&right, &eye),
				up.x, up.y, up.z, -Module1.Vector3Dot(&up, &eye),
				forward.x, forward.y, forward.z, -Module1.Vector3Dot(&forward, &eye),
				0f, 0f, 0f, 1f);
		}

		/// <summary>
		/// A left-handed perspective projection from the camera's field of view, aspect ratio and
		/// near and far planes, mapping depth from near to far onto 0 to 1.
		/// </summary>
		internal static Matrix* ProjectionMatrix(Matrix* projection, RadialCamera* camera)
		{
			float yScale = 1f / (float)System.Math.Tan(camera->_fov / 2f);
			float depth = camera->_far / (camera->_far - camera->_near);
			return Module1.SetMatrixElements(projection,
				yScale / camera->_aspect, 0f, 0f, 0f,
				0f, yScale, 0f, 0f,
				0f, 0f, depth, -camera->_near * depth,
				0f, 0f, 1f, 0f);
		}

		/// <summary>
		/// Turns about x, then y, then z by the rotation's angles, then moves to the position.
		/// </summary>
		private static Matrix* WorldMatrix(Matrix* world, Matrix* turn, Position3D* position, Rotation3D* rotation)
		{
			if (rotation != null)
			{
				float x = *Module1.GetRotationFirst(rotation), y = *Module1.GetRotationSecond(rotation), z = *Module1.GetRotationThird(rotation);
				Module1.SetMatrixElements(turn, 1f, 0f, 0f, 0f, 0f, Module1.cosf(x), -Module1.sinf(x), 0f, 0f, Module1.sinf(x), Module1.cosf(x), 0f, 0f, 0f, 0f, 1f);
				Module1.MultiplyMatrix(world, turn, world);
				Module1.SetMatrixElements(turn, Module1.cosf(y), 0f, Module1.sinf(y), 0f, 0f, 1f, 0f, 0f, -Module1.sinf(y), 0f, Module1.cosf(y), 0f, 0f, 0f, 0f, 1f);
				Module1.MultiplyMatrix(world, turn, world);
				Module1.SetMatrixElements(turn, Module1.cosf(z), -Module1.sinf(z), 0f, 0f, Module1.sinf(z), Module1.cosf(z), 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f);
				Module1.MultiplyMatrix(world, turn, world);
			}
			if (position != null)
				Module1.MultiplyMatrix(world, Module1.SetMatrixTranslation(turn, Module1.GetPositionVector4(position)), world);
			return world;
		}
	}
}
