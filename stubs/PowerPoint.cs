// Stand-in for the PowerPoint interop assembly, which no registry serves. It only declares
// the namespace that src/Program.cs names; nothing in the program calls into it.
namespace Microsoft.Office.Interop.PowerPoint
{
}
