// Stand-in for the UI library's BetterList<T>: a growable list of geometry values.
using System.Collections.Generic;

public class BetterList<T> : List<T>
{
}
