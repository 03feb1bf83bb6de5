/*
 * Holds many readonly bo fields, each built from an int and a second small int, together with a
 * loaded flag and a lazily built array of symbols sorted by ili. GetSortedSymbols builds that
 * array once, from EnumerateSymbols under a lock, and afterwards returns the same cached array to
 * every caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed partial class SymbolTable
{
	/// <summary>
	/// Plain field access with no locking.
	/// </summary>
	public bool IsLoaded()
	{
		return this.loaded;
	}

	/// <summary>
	/// SetLoaded(false) clears the flag again.
	/// </summary>
	public void SetLoaded(bool value)
	{
		this.loaded = value;
	}

	public bo[] GetSortedSymbols()
	{
		// The unlocked first check lets callers skip the lock once the array exists.
		if (this.sortedSymbols == null)
		{
			lock (this)
			{
				// This re-check inside the lock makes sure two threads that both saw null build
				// the array only once.
				if (this.sortedSymbols == null)
				{
					// 256 is only the starting capacity; the list grows if more symbols arrive.
					List<bo> list = new List<bo>(256);
					foreach (bo item in this.EnumerateSymbols())
					{
						list.Add(item);
					}
					// Sorts by ascending ili, so the values 5, -3 and 2 come out as -3, 2, 5.
					// List.Sort is not stable, so symbols with equal ili have no fixed order.
					list.Sort((bo x, bo y) => x.ili - y.ili);
					// The field is set in a single assignment, after the whole list has been
					// sorted and copied.
					this.sortedSymbols = list.ToArray();
				}
			}
		}
		// Every caller receives the same array instance, so writing into it changes what later
		// callers see.
		return this.sortedSymbols;
	}

	/// <summary>
	/// Each readonly field like this one is set once at construction from the two arguments shown
	/// and cannot be reassigned afterwards.
	/// </summary>
	public readonly bo Symbol001 = new bo(1503409949, 1);

	public readonly bo Symbol002 = new bo(1799350785, 1);

	public readonly bo Symbol003 = new bo(-77879388, 5);

	/// <summary>
	/// Null until the first GetSortedSymbols call fills it.
	/// </summary>
	private bo[] sortedSymbols;

	public readonly bo Symbol004 = new bo(1423167022, 1);

	public readonly bo Symbol005 = new bo(-1671321861, 1);

	public readonly bo Symbol006 = new bo(265443752, 1);

	public readonly bo Symbol007 = new bo(-72457908, 1);

	public readonly bo Symbol008 = new bo(1960971867, 6);

	public readonly bo Symbol009 = new bo(1837567157, 6);

	public readonly bo Symbol010 = new bo(166757494, 7);

	public readonly bo Symbol011 = new bo(-1690122311, 7);

	public readonly bo Symbol012 = new bo(-1674198169, 6);

	public readonly bo Symbol013 = new bo(87221944, 1);

	public readonly bo Symbol014 = new bo(-926930215, 1);

	/// <summary>
	/// False by default until SetLoaded changes it.
	/// </summary>
	private bool loaded;

	public readonly bo Symbol015 = new bo(-1426951379, 1);

	public readonly bo Symbol016 = new bo(685478646, 5);

	public readonly bo Symbol017 = new bo(-1995291560, 1);

	public readonly bo Symbol018 = new bo(-1848954705, 6);

	public readonly bo Symbol019 = new bo(1671131971, 1);

	public readonly bo Symbol020 = new bo(-2030466589, 6);

	public readonly bo Symbol021 = new bo(1731403823, 1);

	public readonly bo Symbol022 = new bo(-1339072648, 1);

	public readonly bo Symbol023 = new bo(807661113, 7);

	public readonly bo Symbol024 = new bo(-1863026640, 1);

	public readonly bo Symbol025 = new bo(-817213676, 6);

	public readonly bo Symbol026 = new bo(-482441669, 1);

	public readonly bo Symbol027 = new bo(-2067818677, 1);

	public readonly bo Symbol028 = new bo(-849152565, 1);

	public readonly bo Symbol029 = new bo(107418311, 1);

	public readonly bo Symbol030 = new bo(-257123852, 1);

	public readonly bo Symbol031 = new bo(-943736629, 1);

	public readonly bo Symbol032 = new bo(205649224, 1);

	public readonly bo Symbol033 = new bo(-1834789340, 6);

	public readonly bo Symbol034 = new bo(-434434909, 1);

	public readonly bo Symbol035 = new bo(1046881700, 1);

	public readonly bo Symbol036 = new bo(-1012102518, 1);

	public readonly bo Symbol037 = new bo(-1500253367, 1);

	public readonly bo Symbol038 = new bo(680114918, 0);

	public readonly bo Symbol039 = new bo(-722476507, 1);

	public readonly bo Symbol040 = new bo(-371645401, 6);

	public readonly bo Symbol041 = new bo(-318868488, 1);

	public readonly bo Symbol042 = new bo(1155964940, 6);

	public readonly bo Symbol043 = new bo(-1130214977, 1);

	public readonly bo Symbol044 = new bo(-983803000, 1);

	public readonly bo Symbol045 = new bo(-29374286, 1);

	public readonly bo Symbol046 = new bo(1064276895, 1);

	public readonly bo Symbol047 = new bo(-12443272, 1);

	public readonly bo Symbol048 = new bo(-1848077423, 1);

	public readonly bo Symbol049 = new bo(-1882596949, 1);

	public readonly bo Symbol050 = new bo(147836441, 1);

	public readonly bo Symbol051 = new bo(169316773, 1);

	public readonly bo Symbol052 = new bo(1973549072, 1);

	public readonly bo Symbol053 = new bo(569493908, 1);

	public readonly bo Symbol054 = new bo(-1570925879, 1);

	public readonly bo Symbol055 = new bo(-610185973, 6);

	public readonly bo Symbol056 = new bo(-470745325, 1);

	public readonly bo Symbol057 = new bo(-669364223, 1);

	public readonly bo Symbol058 = new bo(1345273170, 1);

	public readonly bo Symbol059 = new bo(1135390674, 1);

	public readonly bo Symbol060 = new bo(-597992948, 1);

	public readonly bo Symbol061 = new bo(524246495, 1);

	public readonly bo Symbol062 = new bo(-776250496, 1);

	public readonly bo Symbol063 = new bo(-1375277436, 1);

	public readonly bo Symbol064 = new bo(-646211066, 1);

	public readonly bo Symbol065 = new bo(592827006, 1);

	public readonly bo Symbol066 = new bo(1658711657, 1);

	public readonly bo Symbol067 = new bo(-1121624844, 5);

	public readonly bo Symbol068 = new bo(625686771, 1);

	public readonly bo Symbol069 = new bo(-2000312443, 6);

	public readonly bo Symbol070 = new bo(1226690313, 1);

	public readonly bo Symbol071 = new bo(-1131072709, 6);

	public readonly bo Symbol072 = new bo(-1126978581, 6);

	public readonly bo Symbol073 = new bo(-948480176, 1);

	public readonly bo Symbol074 = new bo(-1421054803, 1);

	public readonly bo Symbol075 = new bo(-513673998, 1);

	public readonly bo Symbol076 = new bo(-1392248117, 10);

	public readonly bo Symbol077 = new bo(290585081, 1);

	public readonly bo Symbol078 = new bo(1687040861, 6);

	public readonly bo Symbol079 = new bo(959226310, 1);

	public readonly bo Symbol080 = new bo(-115708355, 1);

	public readonly bo Symbol081 = new bo(95210270, 1);

	public readonly bo Symbol082 = new bo(-1597353978, 1);

	public readonly bo Symbol083 = new bo(-1547290429, 1);

	public readonly bo Symbol084 = new bo(-869628719, 1);

	public readonly bo Symbol085 = new bo(1968558224, 5);

	public readonly bo Symbol086 = new bo(982728815, 1);

	public readonly bo Symbol087 = new bo(-803890070, 1);

	public readonly bo Symbol088 = new bo(-1008950306, 4);

	public readonly bo Symbol089 = new bo(1734873483, 1);

	public readonly bo Symbol090 = new bo(-1494845498, 1);

	public readonly bo Symbol091 = new bo(1844015711, 5);

	public readonly bo Symbol092 = new bo(630783929, 1);

	public readonly bo Symbol093 = new bo(1233377016, 5);

	public readonly bo Symbol094 = new bo(570603684, 1);

	public readonly bo Symbol095 = new bo(-1155390281, 1);

	public readonly bo Symbol096 = new bo(606412120, 1);

	public readonly bo Symbol097 = new bo(949986958, 6);

	public readonly bo Symbol098 = new bo(1909289074, 1);

	public readonly bo Symbol099 = new bo(-657033045, 1);

	public readonly bo Symbol100 = new bo(-1332288449, 5);

	public readonly bo Symbol101 = new bo(1783150016, 3);

	public readonly bo Symbol102 = new bo(381582249, 5);

	public readonly bo Symbol103 = new bo(-1449756797, 6);

	public readonly bo Symbol104 = new bo(1659299306, 1);

	public readonly bo Symbol105 = new bo(1805364940, 1);

	public readonly bo Symbol106 = new bo(-1058747804, 1);

	public readonly bo Symbol107 = new bo(192835662, 1);

	public readonly bo Symbol108 = new bo(1920358143, 1);

	public readonly bo Symbol109 = new bo(-575269290, 1);

	public readonly bo Symbol110 = new bo(915873021, 1);

	public readonly bo Symbol111 = new bo(-517013893, 1);

	public readonly bo Symbol112 = new bo(-821211350, 1);

	public readonly bo Symbol113 = new bo(-339930574, 1);

	public readonly bo Symbol114 = new bo(1233891534, 1);

	public readonly bo Symbol115 = new bo(384819714, 9);

	public readonly bo Symbol116 = new bo(-983501997, 5);

	public readonly bo Symbol117 = new bo(-975295059, 1);

	public readonly bo Symbol118 = new bo(1571967663, 1);

	public readonly bo Symbol119 = new bo(-1999236842, 1);

	public readonly bo Symbol120 = new bo(170834173, 1);

	public readonly bo Symbol121 = new bo(1669298785, 1);

	public readonly bo Symbol122 = new bo(950384942, 1);

	public readonly bo Symbol123 = new bo(304938318, 1);

	public readonly bo Symbol124 = new bo(987988585, 1);

	public readonly bo Symbol125 = new bo(-329120134, 1);

	public readonly bo Symbol126 = new bo(-788014431, 3);

	public readonly bo Symbol127 = new bo(2114704182, 6);

	public readonly bo Symbol128 = new bo(931460115, 1);

	public readonly bo Symbol129 = new bo(290970460, 9);

	public readonly bo Symbol130 = new bo(-1582769635, 1);

	public readonly bo Symbol131 = new bo(715969012, 5);

	public readonly bo Symbol132 = new bo(-1432875951, 1);

	public readonly bo Symbol133 = new bo(589065547, 1);

	public readonly bo Symbol134 = new bo(-1743348958, 1);

	public readonly bo Symbol135 = new bo(-1661918117, 1);

	public readonly bo Symbol136 = new bo(-973420187, 6);

	public readonly bo Symbol137 = new bo(1731534149, 1);

	public readonly bo Symbol138 = new bo(-1302806684, 1);

	public readonly bo Symbol139 = new bo(-288989851, 6);

	public readonly bo Symbol140 = new bo(-1275253082, 7);

	public readonly bo Symbol141 = new bo(-1305356748, 1);

	public readonly bo Symbol142 = new bo(-755564032, 6);

	public readonly bo Symbol143 = new bo(-2040833107, 5);

	public readonly bo Symbol144 = new bo(-1342765095, 1);

	public readonly bo Symbol145 = new bo(1179499402, 5);

	public readonly bo Symbol146 = new bo(-1896738602, 1);

	public readonly bo Symbol147 = new bo(-1909564335, 1);

	public readonly bo Symbol148 = new bo(-1515075929, 6);

	public readonly bo Symbol149 = new bo(-1393536462, 6);

	public readonly bo Symbol150 = new bo(97439038, 1);

	public readonly bo Symbol151 = new bo(123238674, 1);

	public readonly bo Symbol152 = new bo(40941132, 5);

	public readonly bo Symbol153 = new bo(-672315230, 1);

	public readonly bo Symbol154 = new bo(-1719170126, 1);

	public readonly bo Symbol155 = new bo(-1693975578, 3);

	public readonly bo Symbol156 = new bo(349449946, 10);

	public readonly bo Symbol157 = new bo(1111689924, 1);

	public readonly bo Symbol158 = new bo(-865387146, 1);

	public readonly bo Symbol159 = new bo(1571554972, 6);

	public readonly bo Symbol160 = new bo(1810658173, 7);

	public readonly bo Symbol161 = new bo(-749618409, 1);

	public readonly bo Symbol162 = new bo(1942321715, 1);

	public readonly bo Symbol163 = new bo(1154508322, 2);

	public readonly bo Symbol164 = new bo(-553445921, 1);

	public readonly bo Symbol165 = new bo(1299465949, 1);

	public readonly bo Symbol166 = new bo(-1337845360, 6);

	public readonly bo Symbol167 = new bo(-411152054, 5);

	public readonly bo Symbol168 = new bo(-1138965742, 1);

	public readonly bo Symbol169 = new bo(1527512291, 3);

	public readonly bo Symbol170 = new bo(897907189, 3);

	public readonly bo Symbol171 = new bo(-66562444, 1);

	public readonly bo Symbol172 = new bo(50756386, 1);

	public readonly bo Symbol173 = new bo(-1458936360, 1);

	public readonly bo Symbol174 = new bo(1279816312, 1);

	public readonly bo Symbol175 = new bo(-851557022, 1);

	public readonly bo Symbol176 = new bo(-1430968938, 6);

	public readonly bo Symbol177 = new bo(-1636754731, 1);

	public readonly bo Symbol178 = new bo(647172869, 1);

	public readonly bo Symbol179 = new bo(1878840819, 1);

	public readonly bo Symbol180 = new bo(-1565291082, 1);

	public readonly bo Symbol181 = new bo(-1379675413, 1);

	public readonly bo Symbol182 = new bo(1878723074, 1);

	public readonly bo Symbol183 = new bo(-2141404873, 1);

	public readonly bo Symbol184 = new bo(-1881404481, 1);

	public readonly bo Symbol185 = new bo(-481506067, 3);

	public readonly bo Symbol186 = new bo(1192592722, 1);

	public readonly bo Symbol187 = new bo(-1508967223, 1);

	public readonly bo Symbol188 = new bo(-1471913868, 6);

	public readonly bo Symbol189 = new bo(-1542634508, 12);

	public readonly bo Symbol190 = new bo(-2103066586, 6);

	public readonly bo Symbol191 = new bo(559500102, 1);

	public readonly bo Symbol192 = new bo(-1199445150, 1);

	public readonly bo Symbol193 = new bo(-713987671, 6);

	public readonly bo Symbol194 = new bo(-1294443858, 1);

	public readonly bo Symbol195 = new bo(1179200141, 6);

	public readonly bo Symbol196 = new bo(-1760135931, 1);

	public readonly bo Symbol197 = new bo(911437798, 6);

	public readonly bo Symbol198 = new bo(2117580318, 1);

	public readonly bo Symbol199 = new bo(651239766, 1);

	public readonly bo Symbol200 = new bo(1352206865, 1);

	public readonly bo Symbol201 = new bo(-289870420, 1);

	public readonly bo Symbol202 = new bo(-320246075, 6);

	public readonly bo Symbol203 = new bo(-1048417007, 1);

	public readonly bo Symbol204 = new bo(-766968854, 1);

	public readonly bo Symbol205 = new bo(1651403381, 1);

	public readonly bo Symbol206 = new bo(-1482080461, 1);

	public readonly bo Symbol207 = new bo(830653530, 7);

	public readonly bo Symbol208 = new bo(-94584688, 1);

	public readonly bo Symbol209 = new bo(1205427809, 6);

	public readonly bo Symbol210 = new bo(1731775294, 1);

	public readonly bo Symbol211 = new bo(1910288975, 1);

	public readonly bo Symbol212 = new bo(-1311354393, 1);

	public readonly bo Symbol213 = new bo(-784091551, 1);
}
