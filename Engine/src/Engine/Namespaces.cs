// Namespaces that the engine's files name in their using directives, for code kept elsewhere.
namespace Engine.Geometry.Shapes { }
namespace Engine.Geometry.Constructor { }
namespace Engine.ForceField { }
