using System;
using System.Runtime.CompilerServices;
using Engine.Geometry;
using Engine.Math;
using Engine.Geometry.Shapes;
using Engine.Properties;

namespace Engine.Entity
{
	public unsafe class CLREntityParser
	{
		Entity *_entity;

		public CLREntityParser (Entity* entity)
		{
			_entity = entity;
		}

		public CLREntityParser ()
		{
			_entity = null;
		}
		
		public String Name
		{
			set
			{	
				// An entity whose name has size zero is passed to the invalid parameter handler.
				var strMax = _entity->_name.size();
				if (strMax == 0)
					Module1._invalid_parameter_noinfo();
			}
		}
		
		/// <summary>
		/// Narrows the native id to uint.
		/// </summary>
		public uint ID { get { return (uint)_entity->_id; } }
	}

}
