using System.Runtime.InteropServices;
using Engine.Entity;
using Engine.Math;

namespace Engine.Properties
{
	// Every property starts with Engine.Entity.Property (+0 type table, +4 type id); its TypeID is
	// the ManagedProperties value that it carries.

	/// <summary>Where an entity stands: a point at +8.</summary>
	public struct Position3D
	{
		public const ManagedProperties TypeID = ManagedProperties.POSITION3D;
		public Property _property;
		public Vector4 _position;
	}

	/// <summary>How an entity is turned: angles in radians about x (+8), y (+12) and z (+16).</summary>
	public struct Rotation3D
	{
		public const ManagedProperties TypeID = ManagedProperties.ROTATION3D;
		public Property _property;
		public float _x, _y, _z;
	}

	/// <summary>
	/// The mesh that the graphics engine draws: its vertices +8 and triangles +24, in the entity's
	/// own frame (a soft body's in world space, as its physics vertices stand).
	/// </summary>
	public struct Geometry
	{
		public const ManagedProperties TypeID = ManagedProperties.GEOMETRY;
		public Property _property;
		public std.VertexBuffer _vertices;
		public std.TriangleVector _triangles;

		/// <summary>Three vertex indices, counter-clockwise seen from outside, and the normal +12.</summary>
		public struct Triangle
		{
			public uint _a, _b, _c;
			public Vector3 _normal;
		}
	}

	/// <summary>
	/// A body that the physics engine moves: its mass +8, bounding radius +16 (about its
	/// Position3D), velocity +20, the acceleration applied until the next step +32, angular
	/// velocity +44 (radians a second about x, y, z) and inertia tensor +56.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 92)]
	public struct PhysicsProperty
	{
		public const ManagedProperties TypeID = ManagedProperties.PHYSICS;
		[FieldOffset(0)] public Property _property;
		[FieldOffset(8)] public float _mass;
		[FieldOffset(16)] public float _radius;
		[FieldOffset(20)] public Vector3 _velocity;
		[FieldOffset(32)] public Vector3 _acceleration;
		[FieldOffset(44)] public Vector3 _angularVelocity;
		[FieldOffset(56)] public Tensor _inertia;
	}

	/// <summary>
	/// A soft body: one physics vertex per mesh vertex (+8), its triangles (+24) and the springs
	/// along its edges (+40); the mass of each vertex +56, the spring constant k +60, the volume
	/// of the last step +64, the radius +68 about the centre +72, and n +84, R +88, T +92 of the
	/// gas inside. +96 holds the force on each vertex during a step.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 112)]
	public struct PhysicsMesh
	{
		public const ManagedProperties TypeID = ManagedProperties.PHYSICS_MESH;
		[FieldOffset(0)] public Property _property;
		[FieldOffset(8)] public std.PhysicsVertexVector _vertices;
		[FieldOffset(24)] public std.PhysicsTriangleVector _triangles;
		[FieldOffset(40)] public std.SpringVector _springs;
		[FieldOffset(56)] public float _vertexMass;
		[FieldOffset(60)] public float _k;
		[FieldOffset(64)] public float _volume;
		[FieldOffset(68)] public float _radius;
		[FieldOffset(72)] public Vector3 _center;
		[FieldOffset(84)] public float _n;
		[FieldOffset(88)] public float _R;
		[FieldOffset(92)] public float _T;
		[FieldOffset(96)] public std.Vector3Buffer _forces;
	}

	/// <summary>A point of a soft body in world space: position +0, velocity +12, a vector +32.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 48)]
	public struct PhysicsVertex
	{
		[FieldOffset(0)] public Vector3 _position;
		[FieldOffset(12)] public Vector3 _velocity;
		[FieldOffset(32)] public std.VectorBuffer _links;
	}

	/// <summary>Three physics vertex indices, counter-clockwise seen from outside.</summary>
	public struct PhysicsTriangle
	{
		public uint _a, _b, _c;
	}

	/// <summary>A spring between physics vertices _a and _b, at rest at length _rest.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct Spring
	{
		public uint _a, _b;
		public float _rest;
	}

	/// <summary>The fourth-order Runge-Kutta integrator's property; each record is 36 floats.</summary>
	public struct Rk4Integrator
	{
		public const ManagedProperties TypeID = ManagedProperties.RK4_INTEGRATOR;
		public Property _property;
		public std.Rk4Buffer _data;

		[StructLayout(LayoutKind.Sequential, Size = 144)]
		public struct Rk4Data { }
	}

	/// <summary>
	/// An orbital camera: at distance _radius from the origin, turned by _yaw about z and tilted by
	/// _pitch above the xy plane, looking at the origin; its projection from _fov (radians),
	/// _aspect, _near and _far.
	/// </summary>
	public struct RadialCamera
	{
		public const ManagedProperties TypeID = ManagedProperties.RADIAL_CAMERA;
		public Property _property;
		public float _radius, _yaw, _pitch, _fov, _aspect, _near, _far;
	}
}
