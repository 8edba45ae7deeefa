/*
 * Gives named static access to a fixed list of 69 Scene entries, each built from a name and an
 * integer equal to its array position. Every named property reads one slot of the shared read-only
 * list by index, and All returns that same list. The names, the property indices and the integers
 * in the array must therefore stay in step whenever entries are added, removed or reordered. The
 * private constructor means the class is used only through its static members.
 */
using TypeSafe;

public sealed class SRScenes
{
	private const string _tsInternal = "1.2.2-Unity5";
	private SRScenes () {}
	
	/// <summary>
	/// Properties read __all on every call. Static field initialization fills __all before any
	/// static member is first used, so declaring it after the properties is fine.
	/// </summary>
	public static Scene Systems => __all[0];
	public static Scene PrinerexArtTest => __all[1];
	public static Scene PrinerexArtTest02 => __all[2];
	public static Scene PrinerexArtTest03 => __all[3];
	public static Scene PrinerexArtTest04 => __all[4];
	public static Scene PrinerexArtTest05 => __all[5];
	public static Scene PrinerexArtTest06 => __all[6];
	public static Scene PrinerexArtTest07 => __all[7];
	/// <summary>
	/// Name suffixes do not follow index order: the property ending in 09 reads index 8 and the one
	/// ending in 08 reads index 9. Look entries up by the index shown, not by the suffix.
	/// </summary>
	public static Scene PrinerexArtTest09 => __all[8];
	public static Scene PrinerexArtTest08 => __all[9];
	public static Scene PrinerexArtTest10 => __all[10];
	public static Scene PrinerexArtTest11 => __all[11];
	public static Scene PrinerexArtTest12 => __all[12];
	public static Scene PrinerexArtTest13 => __all[13];
	public static Scene PrinerexArtTest14 => __all[14];
	/// <summary>
	/// Index order is not grouped by name pattern; these two entries sit at 15 and 16, between
	/// numbered test entries.
	/// </summary>
	public static Scene Z01_L01 => __all[15];
	public static Scene Z01_L02 => __all[16];
	/// <summary>
	/// Another swap: the suffix 16 entry reads index 17 and the suffix 15 entry reads index 18.
	/// </summary>
	public static Scene PrinerexArtTest16 => __all[17];
	public static Scene PrinerexArtTest15 => __all[18];
	public static Scene PrinerexArtTest17 => __all[19];
	public static Scene PrinerexArtTest18 => __all[20];
	/// <summary>
	/// No property uses suffix 19 or 20, and this entry takes index 21. From the next line on, each
	/// suffix is one below its index, for example 21 at 22.
	/// </summary>
	public static Scene AlnefenCodeTest => __all[21];
	public static Scene PrinerexArtTest21 => __all[22];
	public static Scene PrinerexArtTest22 => __all[23];
	public static Scene PrinerexArtTest23 => __all[24];
	public static Scene PrinerexArtTest24 => __all[25];
	public static Scene PrinerexArtTest25 => __all[26];
	public static Scene PrinerexArtTest26 => __all[27];
	public static Scene PrinerexArtTest27 => __all[28];
	public static Scene PrinerexArtTest28 => __all[29];
	public static Scene PrinerexArtTest29 => __all[30];
	public static Scene PrinerexArtTest30 => __all[31];
	public static Scene PrinerexArtTest31 => __all[32];
	public static Scene PrinerexArtTest32 => __all[33];
	public static Scene PrinerexArtTest33 => __all[34];
	public static Scene PrinerexArtTest34 => __all[35];
	public static Scene PrinerexArtTest35 => __all[36];
	public static Scene PrinerexArtTest36 => __all[37];
	/// <summary>
	/// The pattern breaks here: the suffix 38 entry reads index 38 and the suffix 37 entry reads
	/// index 39. The one-below offset then resumes with 39 at 40.
	/// </summary>
	public static Scene PrinerexArtTest38 => __all[38];
	public static Scene PrinerexArtTest37 => __all[39];
	public static Scene PrinerexArtTest39 => __all[40];
	public static Scene PrinerexArtTest40 => __all[41];
	public static Scene PrinerexArtTest41 => __all[42];
	public static Scene PrinerexArtTest42 => __all[43];
	public static Scene PrinerexArtTest43 => __all[44];
	public static Scene PrinerexArtTest44 => __all[45];
	public static Scene PrinerexArtTest45 => __all[46];
	public static Scene PrinerexArtTest46 => __all[47];
	public static Scene PrinerexArtTest47 => __all[48];
	public static Scene PrinerexArtTest48 => __all[49];
	public static Scene PrinerexArtTest49 => __all[50];
	public static Scene PrinerexArtTest50 => __all[51];
	public static Scene PrinerexArtTest51 => __all[52];
	/// <summary>
	/// This entry at 53 shifts the suffixes that follow to two below their index, from 52 at 54
	/// through 62 at 64.
	/// </summary>
	public static Scene AlnefenCodeTest02 => __all[53];
	public static Scene PrinerexArtTest52 => __all[54];
	public static Scene PrinerexArtTest53 => __all[55];
	public static Scene PrinerexArtTest54 => __all[56];
	public static Scene PrinerexArtTest55 => __all[57];
	public static Scene PrinerexArtTest56 => __all[58];
	public static Scene PrinerexArtTest57 => __all[59];
	public static Scene PrinerexArtTest58 => __all[60];
	public static Scene PrinerexArtTest59 => __all[61];
	public static Scene PrinerexArtTest60 => __all[62];
	public static Scene PrinerexArtTest61 => __all[63];
	public static Scene PrinerexArtTest62 => __all[64];
	/// <summary>
	/// The last four entries occupy 65 to 68, and 68 is the highest valid index.
	/// </summary>
	public static Scene A_01 => __all[65];
	public static Scene A_02 => __all[66];
	public static Scene A_03 => __all[67];
	public static Scene A_04 => __all[68];
	/// <summary>
	/// ReadOnlyCollection wraps the array, so Add, Remove or index assignment through the IList
	/// throw NotSupportedException. The properties above depend on each entry's array position, not
	/// on a search by name.
	/// </summary>
	private static System.Collections.Generic.IList<Scene> __all = new System.Collections.ObjectModel.ReadOnlyCollection<Scene>(new Scene [] { new Scene("Systems", 0), new Scene("PrinerexArtTest", 1), new Scene("PrinerexArtTest02", 2), new Scene("PrinerexArtTest03", 3), new Scene("PrinerexArtTest04", 4), new Scene("PrinerexArtTest05", 5), new Scene("PrinerexArtTest06", 6), new Scene("PrinerexArtTest07", 7), new Scene("PrinerexArtTest09", 8), new Scene("PrinerexArtTest08", 9), new Scene("PrinerexArtTest10", 10), new Scene("PrinerexArtTest11", 11), new Scene("PrinerexArtTest12", 12), new Scene("PrinerexArtTest13", 13), new Scene("PrinerexArtTest14", 14), new Scene("Z01_L01", 15), new Scene("Z01_L02", 16), new Scene("PrinerexArtTest16", 17), new Scene("PrinerexArtTest15", 18), new Scene("PrinerexArtTest17", 19), new Scene("PrinerexArtTest18", 20), new Scene("AlnefenCodeTest", 21), new Scene("PrinerexArtTest21", 22), new Scene("PrinerexArtTest22", 23), new Scene("PrinerexArtTest23", 24), new Scene("PrinerexArtTest24", 25), new Scene("PrinerexArtTest25", 26), new Scene("PrinerexArtTest26", 27), new Scene("PrinerexArtTest27", 28), new Scene("PrinerexArtTest28", 29), new Scene("PrinerexArtTest29", 30), new Scene("PrinerexArtTest30", 31), new Scene("PrinerexArtTest31", 32), new Scene("PrinerexArtTest32", 33), new Scene("PrinerexArtTest33", 34), new Scene("PrinerexArtTest34", 35), new Scene("PrinerexArtTest35", 36), new Scene("PrinerexArtTest36", 37), new Scene("PrinerexArtTest38", 38), new Scene("PrinerexArtTest37", 39), new Scene("PrinerexArtTest39", 40), new Scene("PrinerexArtTest40", 41), new Scene("PrinerexArtTest41", 42), new Scene("PrinerexArtTest42", 43), new Scene("PrinerexArtTest43", 44), new Scene("PrinerexArtTest44", 45), new Scene("PrinerexArtTest45", 46), new Scene("PrinerexArtTest46", 47), new Scene("PrinerexArtTest47", 48), new Scene("PrinerexArtTest48", 49), new Scene("PrinerexArtTest49", 50), new Scene("PrinerexArtTest50", 51), new Scene("PrinerexArtTest51", 52), new Scene("AlnefenCodeTest02", 53), new Scene("PrinerexArtTest52", 54), new Scene("PrinerexArtTest53", 55), new Scene("PrinerexArtTest54", 56), new Scene("PrinerexArtTest55", 57), new Scene("PrinerexArtTest56", 58), new Scene("PrinerexArtTest57", 59), new Scene("PrinerexArtTest58", 60), new Scene("PrinerexArtTest59", 61), new Scene("PrinerexArtTest60", 62), new Scene("PrinerexArtTest61", 63), new Scene("PrinerexArtTest62", 64), new Scene("A_01", 65), new Scene("A_02", 66), new Scene("A_03", 67), new Scene("A_04", 68), });
	/// <summary>
	/// Returns the shared list itself, not a copy. Indexing past 68 throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static System.Collections.Generic.IList<Scene> All { get { return __all; } }
}
