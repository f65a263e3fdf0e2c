// Stand-in for UnityScript.Lang: the scripts import it and use nothing from it, so this only declares the namespace (one empty internal class) so the import compiles.
namespace UnityScript.Lang
{
	internal class Empty { }
}
