// Stand-ins for namespaces that scripts import and use nothing from; a namespace needs a type to
// exist for another assembly.
namespace UnityEngine.Rendering
{
	internal class Placeholder
	{
	}
}

namespace UnityStandardAssets.Vehicles.Car
{
	internal class Placeholder
	{
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	internal class Placeholder
	{
	}
}
