/*
 * Exposes a single sorting layer entry, Default at position 0, through a named property and a
 * read-only list.
 */
using TypeSafe;

public sealed class SRSortingLayers
{
	private const string _tsInternal = "1.2.2-Unity5";
	private SRSortingLayers () {}
	
	public static SortingLayer Default => __all[0];
	private static System.Collections.Generic.IList<SortingLayer> __all = new System.Collections.ObjectModel.ReadOnlyCollection<SortingLayer>(new SortingLayer [] { new SortingLayer("Default", 0), });
	public static System.Collections.Generic.IList<SortingLayer> All { get { return __all; } }
}
