/*
 * Two fixed coordinate tables. PLACES lists 30 points, all with positive x from 196 to 1725 and y
 * from 603 to 1777. FOOTS lists signed points grouped by labelled zones, from the steppe through
 * islands, sea, tower and CIA sections, with (0, 0) entries between groups. Both are public static
 * arrays, so any code can read or overwrite an entry. Callers reach points by index, which makes
 * the order of entries part of the contract.
 */
using UnityEngine;

public class MapCoords
{
    /// <summary>
    /// Entries are read by position: PLACES[0] is (196, 1766) and PLACES[29] is (1125, 686).
    /// Inserting or removing a point renumbers every later one. The source lays the points out in
    /// rows of five. As a mutable static field, a write to any element is seen by every reader for
    /// the rest of the run.
    /// </summary>
    public static Vector2[] PLACES = { 
        new Vector2(196f, 1766f), new Vector2(495f, 1635f), new Vector2(839f, 1671f), new Vector2(1133f, 1756f), new Vector2(1451f, 1777f),
		new Vector2(1712f, 1666f), new Vector2(1681f, 1455f), new Vector2(1402f, 1416f), new Vector2(1066f, 1492f), new Vector2(725f, 1548f),
		new Vector2(372f, 1482f), new Vector2(385f, 1225f), new Vector2(691f, 1136f), new Vector2(1010f, 1166f), new Vector2(1315f, 1216f),
		new Vector2(1597f, 1234f), new Vector2(1725f, 1056f), new Vector2(1493f, 918f), new Vector2(1105f, 957f), new Vector2( 747f, 1015f),
		new Vector2( 353f, 1022f), new Vector2( 220f, 839f), new Vector2( 354f, 652f), new Vector2( 680f, 689f), new Vector2( 888f, 829f),
		new Vector2(1256f,  773f), new Vector2(1590f, 822f), new Vector2(1689f, 674f), new Vector2(1439f, 603f), new Vector2(1125f, 686f)
    };

	/// <summary>
	/// Each group writes x as a raw number plus a shared shift, e.g. -64 - 317 gives -381, so a
	/// whole group moves by changing that term in each of its entries. The (0, 0) entries fill
	/// index slots between groups. Steppe takes 0-4, ravine 5-9 and the next four points 10-13, so
	/// FOOTS[14] is the (0, 0) marked before Tundra. Adding or removing any entry, a (0, 0)
	/// included, shifts every later index. X values lie between -728 and 772 and y between -825 and
	/// 367.
	/// </summary>
	public static Vector2[] FOOTS = { 
		//Steppe
		new Vector2(-715, -770), new Vector2(-677, -746), new Vector2(-635, -723), new Vector2(-593, -706), new Vector2(-543, -691),
		
		//Ravine
		new Vector2(-64 - 317, -674), new Vector2(-16 - 317, -674), new Vector2(23 - 317, -679), new Vector2(63 - 317, -683), new Vector2(116 - 317, -692),

		new Vector2(-38, -734), new Vector2(7, -747), new Vector2(47, -759), new Vector2(92, -774),

		new Vector2(0, 0), // before Tundra
		
		new Vector2(200 + 61, -814), new Vector2(244 + 61, -820), new Vector2(288 + 61, -823), new Vector2(340 + 61, -825),
		
		new Vector2(0, 0), // before Village
		
		new Vector2(190 + 377, -805), new Vector2(235 + 377, -793), new Vector2(277 + 377, -774), new Vector2(316 + 377, -756),
		
		new Vector2(0, 0), // between Village and Devils

		new Vector2(115 + 655, -641), new Vector2(117 + 655, -600), new Vector2(105 + 655, -559),
									  
		new Vector2(0, 0), 
		new Vector2(0, 0), // before Devils
		
		new Vector2(108 + 534, -459), new Vector2(59 + 534, -449), new Vector2(0 + 534, -448), 

		new Vector2(0, 0), // after Devils
		new Vector2(0, 0), // before Monster

		//Monster
		new Vector2(185 + 190, -470), new Vector2(136 + 190, -482), new Vector2(89 + 190, -494), new Vector2(35 + 190, -506), new Vector2(-17 + 190, -517),
		new Vector2(-155 + 190, -546), new Vector2(-201 + 190, -556), new Vector2(-256 + 190, -565), new Vector2(-304 + 190, -572),new Vector2(-349 + 190, -578),
		new Vector2(-494 + 190, -590), new Vector2(-555 + 190, -591),new Vector2(-624 + 190, -587), new Vector2(-669 + 190, -577),new Vector2(-723 + 190, -563),
		new Vector2(-821 + 190, -450),new Vector2(-827 + 190, -390),new Vector2(-812 + 190, -331),

		new Vector2(0, 0), //Before Steppe
		new Vector2(0, 0), //Before islands

		//Islands
		new Vector2(-211 - 302, -222),new Vector2(-155 - 302, -201),new Vector2(-104 - 302, -190),new Vector2(-50 - 302, -182),

		new Vector2(0, 0), // Before island 2

		new Vector2(99 - 300, -179), new Vector2(160 - 300, -181), new Vector2(225 - 300, -188),new Vector2(277 - 300, -194),

		new Vector2(0, 0), // Before cave

		new Vector2(445 - 313, -218), new Vector2(517 - 313, -230), new Vector2(583 - 313, -242),

		new Vector2(0,0), // Before blue water
		new Vector2(0,0), // Before green water

		new Vector2(75 + 355, -267), new Vector2(141 + 355, -277),new Vector2(198 + 355, -279),
		
		new Vector2(0,0), // Before village 2
		new Vector2(0,0), // Before pumkin

		new Vector2(545 + 153, -251), new Vector2(583 + 153, -220), new Vector2(607 + 153, -174),
		new Vector2(0, 0), // Before Pumkin garden
		new Vector2(0, 0), // Before maze

		// Pumkin garden
		new Vector2(115 + 612, -28), new Vector2(63 + 612, 11), new Vector2(1 + 612, 29),
		
		new Vector2(0, 0), // After garden
		new Vector2(0, 0), // Before sea

		new Vector2(-177 + 627, 41), new Vector2(-246 + 627, 33), new Vector2(-299 + 627, 28), new Vector2(-352 + 627, 21), new Vector2(-403 + 627, 15),
		new Vector2(-555 + 627, -7), new Vector2(-611 + 627, -17), new Vector2(-673 + 627, -27), new Vector2(-722 + 627, -36),new Vector2(-775 + 627, -45),
		new Vector2(-852 + 627, -55), new Vector2(-912 + 627, -65), new Vector2(-1026 + 627, -78), new Vector2(-1095 + 627, -80),new Vector2(-1158 + 627, -75),
		new Vector2(-1294 + 627, -35), new Vector2(-1324 + 627, -9), new Vector2(-1355 + 627, 38),
		new Vector2(0,0), // Before mask zone
		new Vector2(0,0), // Before desert

		//Mask zone
		new Vector2(-10 - 714, 192), new Vector2(15 - 714, 234), new Vector2(52 - 714, 270),
		new Vector2(0, 0), // Before lava
		new Vector2(0, 0), // Before volcano

		//Lava zone
		new Vector2(-165 - 357, 325), new Vector2(-111 - 357, 326),new Vector2(-55 - 357, 321), new Vector2(7 - 357, 300),
		new Vector2(0, 0), // Before mountain

		//Mountain
		new Vector2(-390 + 172, 232), new Vector2(-351 + 172, 201), new Vector2(-311 + 172, 168),
		new Vector2(0, 0), // Before Egypt
		new Vector2(0, 0), // Before Tower

		//Tower
		new Vector2(196 - 196, 129), new Vector2(265 - 196, 138), new Vector2(319 - 196, 152), new Vector2(369 - 196, 168), new Vector2(421 - 196, 183),
		new Vector2(569 - 196, 180), new Vector2(626 - 196, 164), new Vector2(683 - 196, 151), new Vector2(743 - 196, 138),
		new Vector2(0, 0), // Before Easter island
		
		// Easter
		new Vector2(889 - 196, 168), new Vector2(919 - 196, 202),
		
		new Vector2(0, 0), // After Easter
		new Vector2(0, 0), // Before village ufo 
		new Vector2(0, 0), // Before CIA basement

		//CIA game
		new Vector2(846 - 172, 337), new Vector2(800 - 172, 359), new Vector2(742 - 172, 367),

		new Vector2(0, 0), // After CIA basement
		new Vector2(0, 0), // Before CIA

		// CIA 
		new Vector2(477 - 71, 334), new Vector2(429 - 71, 318), new Vector2(369 - 71, 305), new Vector2(311 - 71, 284),
		new Vector2(0, 0), //Before Monument

    };
}
