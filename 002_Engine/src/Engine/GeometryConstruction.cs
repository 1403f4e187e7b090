using Engine.Geometry;
using Engine.Geometry.Shapes;
using Engine.Entity;
using Engine.Geometry.Constructor;
using Engine.Math;

namespace Engine
{
	/// <summary>
	/// No members; it only provides the type in this namespace.
	/// </summary>
	public class GeometryConstruction
	{	
	}

}
