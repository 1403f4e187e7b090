namespace Engine.Properties
{
    /// <summary>
    /// The set of properties that can be attached to an Entity
    /// </summary>
    public enum ManagedProperties {
        /// <summary>
        /// The values count up from zero in declaration order.
        /// </summary>
        NAME = 0, POSITION3D, ROTATION3D, GEOMETRY, 
        MESH, RADIAL_CAMERA, PHYSICS, PHYSICS_MESH, 
        /// <summary>
        /// LAST_PROPERTY equals the number of properties before it.
        /// </summary>
        VERLET_INTEGRATOR, RK4_INTEGRATOR, LAST_PROPERTY
    };
}
