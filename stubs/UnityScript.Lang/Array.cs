// Stand-in for UnityScript's UnityScript.Lang.Array: a growable list of any values.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : List<object>
    {
    }
}
