// Stand-in for Boo.Lang.Hash (Unity's script runtime): a Hashtable, filled with collection initialisers.
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable { }
}
