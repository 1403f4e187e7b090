// The names under which the form asks for the engine's properties.
global using PhysicsProperty = Engine.Properties.PhysicsProperty;
global using GraphicsProperty = Engine.Properties.Geometry;
global using SoftBodyProperty = Engine.Properties.PhysicsMesh;
global using CameraProperty = Engine.Properties.RadialCamera;
