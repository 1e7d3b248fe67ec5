// Namespaces that ShowroomEnviroment names in its usings but whose types it does not use.
namespace Dranefen.Drawing
{
}

namespace Dranefen.Properties
{
}
