/*
 * Domain builds the fixed catalogue of attributes that rule conditions can refer to, one set each
 * for the flop, turn and river. The constructor fills a single list in that stage order, and
 * GetAttribute searches it from the front. GenerateStrings turns an attribute's range key into the
 * operand values it allows.
 */
using System;
using System.Collections;
using Holdem.Winner.Shared;

namespace Holdem.Winner.Shared
{
	public class Domain
	{
		/// <summary>
		/// All attributes for all stages are held together here. Each entry carries its own Stage,
		/// and names repeat across stages.
		/// </summary>
		private ArrayList _attributes;
		
		public Domain()
		{
			_attributes = new ArrayList();
			// The order matters: GetAttribute returns the first name match, so the flop entries
			// shadow turn and river entries with the same name.
			AddFlop();
			AddTurn();
			AddRiver();
		}
		/// <summary>
		/// Twenty-three flop attributes are added in three groups: board texture, the player's own
		/// hand, and game state read from Snapshot.
		/// </summary>
		private void AddFlop()
		{
			// Board and hand flags use the "bools" range and leave Level3 empty, because there is
			// no value to phrase.
			_attributes.Add( new Attribute( Stage.Flop, "Tripled", typeof(Flop),
											 "TripledB",   typeof(bool),
											 "bools", "",
											 HighLevel.Board, " the board has tripled ", "", false ) );
			_attributes.Add( new Attribute( Stage.Flop, "Paired", typeof(Flop),
											 "PairedB",    typeof(bool),
											 "bools", "",
											 HighLevel.Board, " the board has paired ", "", false ) );
			_attributes.Add( new Attribute( Stage.Flop, "ThreeRow", typeof(Flop),
											 "ThreeInARowB", typeof(bool),
											 "bools", "",
											 HighLevel.Board, " the board has three in a row ", "", false ) );
			// Count attributes use the "num1-10" range and give a Level3 phrase that introduces
			// the number.
			_attributes.Add(new Attribute(Stage.Flop,"SameSuit",
				typeof(Flop),"SameSuitI",typeof(int),
				"num1-10","",
				HighLevel.Board," Same suit "," Cards of the same suit are ", false));
			_attributes.Add( new Attribute( Stage.Flop, "TopPair", typeof(Flop),
				"TopPairB",   typeof(bool),
				"bools", "",
				HighLevel.MyHand, " I have a top pair ","", false));
			_attributes.Add(new Attribute(Stage.Flop,"Trips",typeof(Flop),
				"TripsB",typeof(bool),
				"bools","",
				HighLevel.MyHand," I have trips ","", false));			
			// This is the only entry per stage built with the expanding constructor. Besides the
			// SetB flag, it offers a second operand from SetV over the "cards" range, worded by "
			// the card is ".
			_attributes.Add(new Attribute(Stage.Flop,
				"A set",typeof(Flop),"SetB",typeof(bool),
				"bools","",
				HighLevel.MyHand," I have a set "," the card is ",
				typeof(Flop),"SetV","cards"));
			_attributes.Add(new Attribute(Stage.Flop,"TwoPairs",typeof(Flop),
										  "TwoPairsB",typeof(bool),
										  "bools","",HighLevel.MyHand,
										  " I have a two pairs ","", false));
			_attributes.Add(new Attribute(Stage.Flop,"AnyPair",typeof(Flop),
				"AnyPairB",typeof(bool),
				"bools","",HighLevel.MyHand,
				" I have any pair ","", false));
			// Overcards is an int count with a Level2 phrase only, so its Level3 stays empty even
			// though it takes a number.
			_attributes.Add( new Attribute(Stage.Flop,"Overcards",typeof(Flop),
											 "OvercardsI",typeof(int),
											"num1-10","",
											 HighLevel.MyHand, " my overcards are ","", false));
			_attributes.Add( new Attribute(Stage.Flop,"Straight",typeof(Flop),
											 "Straight",typeof(bool),
											 "bools", "",
											 HighLevel.MyHand , " I have a straight ", "", false) );
			_attributes.Add( new Attribute(Stage.Flop,"Flush",typeof(Flop),
											 "Flush",typeof(bool),
											 "bools", "",
											 HighLevel.MyHand , " I have a flush ", "", false) );
			_attributes.Add( new Attribute(Stage.Flop,"FullHouse",typeof(Flop),
											 "FullHouse",typeof(bool),
											 "bools", "",
											 HighLevel.MyHand , " I have a full house ", "", false) );
			_attributes.Add( new Attribute(Stage.Flop,"FourKind",typeof(Flop),
											 "FourKind",typeof(bool),
											 "bools", "",
											 HighLevel.MyHand , " I have 4 of a kind ", "", false) );
			_attributes.Add( new Attribute(Stage.Flop,"StraightFlush",typeof(Flop),
											 "StraightFlush",typeof(bool),
											 "bools", "",
											HighLevel.MyHand , " I have a straight flush ", "", false) );
			// Game-level entries read from Snapshot rather than the stage type. Double values use
			// the "num1-100" range, which GenerateStrings expands to 100 strings.
			_attributes.Add( new Attribute(Stage.Flop, "PotSize",
											typeof(Snapshot),"PotSize",typeof(double),
											"num1-100","",
											HighLevel.Game, "Pot size ", " the pot size is ", false ) );
			_attributes.Add( new Attribute(Stage.Flop, "Position",
											typeof(Snapshot),"Position",typeof(double),
											"num1-100","",
											HighLevel.Game,"My position is "," my Position is ", false ) );
			_attributes.Add(new Attribute(Stage.Flop, "Rank", typeof(Snapshot),
										  "Rank",typeof(double),"num1-100",
										  "", HighLevel.Game," my current hand rank "," my current hand rank is ", false));
			_attributes.Add(new Attribute(Stage.Flop, "Simul", typeof(Snapshot),
				"Simul",typeof(double),"num1-100","",
				HighLevel.Game," my chance to win "," my chance to win is ", false));
			// CallersBefore, PlayersAfter and Active are integer counts limited to "num1-10", so
			// the operand lists offer 1 through 10.
			_attributes.Add(new Attribute(Stage.Flop, "CallersBefore", typeof(Snapshot),
				"CallersBefore",typeof(int),"num1-10",
				"",HighLevel.Game,"Callers before me "," callers before me are ", false));
			_attributes.Add(new Attribute(Stage.Flop,"PlayersAfter",typeof(Snapshot),
				"PlayersAfter",typeof(int),"num1-10",
				"",HighLevel.Game,
				"Players after me "," players after me are ", false));
			_attributes.Add(new Attribute(Stage.Flop,"Active",typeof(Snapshot),
				"Active",typeof(int),"num1-10",
				"",HighLevel.Game,
				"Total players in hand"," total players in hand are ", false));

			// BetLevel is the last flop entry. Its values 1 to 10 are the same scale the Decision
			// methods receive as level.
			_attributes.Add( new Attribute(Stage.Flop, "BetLevel", typeof(Snapshot),
											"BetLevel",typeof(int),"num1-10",
											"", HighLevel.Game, "Bet level ",
											" the current bet level is ", false ) );
		}

		/// <summary>
		/// The turn set repeats the flop names, ranges and texts exactly, with Stage.Turn and
		/// typeof(Turn) as the source type.
		/// </summary>
		private void AddTurn()
		{
			// Board flags for the turn come first, in the same order as the flop, so each stage's
			// entries line up one to one.
			_attributes.Add( new Attribute( Stage.Turn, "Tripled", typeof(Turn),
											"TripledB",   typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has tripled ", "",false ) );
			_attributes.Add( new Attribute( Stage.Turn, "Paired", typeof(Turn),
											"PairedB",    typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has paired ", "",false  ) );
			_attributes.Add( new Attribute( Stage.Turn, "ThreeRow", typeof(Turn),
											"ThreeInARowB", typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has three in a row ", "",false  ) );
			_attributes.Add(new Attribute(Stage.Turn,"SameSuit",
										   typeof(Turn),"SameSuitI",typeof(int),
										   "num1-10","",
										    HighLevel.Board," Same suit "," Cards of the same suit are ", false));
			_attributes.Add( new Attribute( Stage.Turn, "TopPair", typeof(Turn),
											"TopPairB",   typeof(bool),
											"bools", "",
											HighLevel.MyHand, " I have a top pair ","",false  ));
			_attributes.Add(new Attribute(Stage.Turn,"Trips",typeof(Turn),
											"TripsB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have trips ","",false ));			
			// The turn's set attribute also reads its second operand from SetV on Turn.
			_attributes.Add(new Attribute(Stage.Turn,
											"A set",typeof(Turn),"SetB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have a set "," the card is ",
											typeof(Turn),"SetV","cards"));
			_attributes.Add(new Attribute(Stage.Turn,"TwoPairs",typeof(Turn),
										  	"TwoPairsB",typeof(bool),
										  	"bools","",
										   	HighLevel.MyHand," I have a two pairs ","",false ));
			_attributes.Add(new Attribute(Stage.Turn,"AnyPair",typeof(Turn),
											"AnyPairB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have any pair ","",false  ));
			_attributes.Add( new Attribute(Stage.Turn,"Overcards",typeof(Turn),
												"OvercardsI",typeof(int),
												"num1-10","",
												 HighLevel.MyHand, " my overcards are ","", false));
			_attributes.Add( new Attribute(Stage.Turn,"Straight",typeof(Turn),
											"Straight",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a straight ", "",false  ) );
			_attributes.Add( new Attribute(Stage.Turn,"Flush",typeof(Turn),
											"Flush",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a flush ", "", false ) );
			_attributes.Add( new Attribute(Stage.Turn,"FullHouse",typeof(Turn),
											"FullHouse",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a full house ", "", false ) );
			_attributes.Add( new Attribute(Stage.Turn,"FourKind",typeof(Turn),
											"FourKind",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have 4 of a kind ", "",false  ) );
			_attributes.Add( new Attribute(Stage.Turn,"StraightFlush",typeof(Turn),
											"StraightFlush",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a straight flush ", "", false ) );
			// The Snapshot-backed entries are the same for every stage. Only the Stage value
			// differs.
			_attributes.Add( new Attribute(Stage.Turn, "PotSize",
											typeof(Snapshot),"PotSize",typeof(double),
											"num1-100","",
											HighLevel.Game, "Pot size ", " the pot size is ",false  ) );
			_attributes.Add( new Attribute(Stage.Turn, "Position",
											typeof(Snapshot),"Position",typeof(double),
											"num1-100","",
											HighLevel.Game,"My position is "," my Position is ", false  ) );
			_attributes.Add(new Attribute(Stage.Turn, "Rank", typeof(Snapshot),
										   "Rank",typeof(double),"num1-100",
										   "", HighLevel.Game," my current hand rank "," my current hand rank is ", false));
			_attributes.Add(new Attribute(Stage.Turn, "Simul", typeof(Snapshot),
											"Simul",typeof(double),"num1-100","",
											HighLevel.Game," my chance to win "," my chance to win is ", false));
			_attributes.Add(new Attribute(Stage.Turn, "CallersBefore", typeof(Snapshot),
											"CallersBefore",typeof(int),"num1-10",
											"",HighLevel.Game,"Callers before me "," callers before me are ", false));
			_attributes.Add(new Attribute(Stage.Turn,"PlayersAfter",typeof(Snapshot),
											"PlayersAfter",typeof(int),"num1-10",
											"",HighLevel.Game,
				                            "Players after me "," players after me are ", false));
			_attributes.Add(new Attribute(Stage.Turn,"Active",typeof(Snapshot),
											"Active",typeof(int),"num1-10",
											"",HighLevel.Game,
											"Total players in hand"," total players in hand are ", false));

			_attributes.Add( new Attribute(Stage.Turn, "BetLevel", typeof(Snapshot),
											"BetLevel",typeof(int),"num1-10",
											"", HighLevel.Game, "Bet level ",
											" the current bet level is ", false ) );
		}
		/// <summary>
		/// The river set keeps the same names and order, tagged Stage.River, with typeof(Flop) as
		/// the source type for board and hand properties.
		/// </summary>
		private void AddRiver()
		{
			// Rules looking up these river entries by name through GetAttribute get the flop entry
			// instead, so they need to filter Attributes by Phase.
			_attributes.Add( new Attribute( Stage.River, "Tripled", typeof(Flop),
											"TripledB",   typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has tripled ", "",false  ) );
			_attributes.Add( new Attribute( Stage.River, "Paired", typeof(Flop),
											"PairedB",    typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has paired ", "",false  ) );
			_attributes.Add( new Attribute( Stage.River, "ThreeRow", typeof(Flop),
											"ThreeInARowB", typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has three in a row ", "", false ) );
			_attributes.Add(new Attribute(Stage.River,"SameSuit",
											typeof(Flop),"SameSuitI",typeof(int),
											"num1-10","",
											 HighLevel.Board," Same suit "," Cards of the same suit are ", false));
			_attributes.Add( new Attribute( Stage.River, "TopPair", typeof(Flop),
											"TopPairB",   typeof(bool),
											"bools", "",
											HighLevel.MyHand, " I have a top pair ","", false ));
			_attributes.Add(new Attribute(Stage.River,"Trips",typeof(Flop),
											"TripsB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have trips ", "", false));			
			// The river's set attribute names Flop as the type for both its flag and its SetV card
			// operand.
			_attributes.Add(new Attribute(Stage.River,
											"A set",typeof(Flop),"SetB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have a set "," the card is ",
											typeof(Flop),"SetV","cards"));
			_attributes.Add(new Attribute(Stage.River,"TwoPairs",typeof(Flop),
											"TwoPairsB",typeof(bool),
											"bools","",HighLevel.MyHand,
											" I have a two pairs ","", false ));
			_attributes.Add(new Attribute(Stage.River,"AnyPair",typeof(Flop),
											"AnyPairB",typeof(bool),
											"bools","",HighLevel.MyHand,
											" I have any pair ","", false  ));
			_attributes.Add( new Attribute(Stage.River,"Overcards",typeof(Flop),
											"OvercardsI",typeof(int),
											"num1-10","",
											 HighLevel.MyHand, " my overcards are ","", false  ));
			_attributes.Add( new Attribute(Stage.River,"Straight",typeof(Flop),
											"Straight",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a straight ", "", false ) );
			_attributes.Add( new Attribute(Stage.River,"Flush",typeof(Flop),
											"Flush",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a flush ", "", false ) );
			_attributes.Add( new Attribute(Stage.River,"FullHouse",typeof(Flop),
											"FullHouse",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a full house ", "", false ) );
			_attributes.Add( new Attribute(Stage.River,"FourKind",typeof(Flop),
											"FourKind",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have 4 of a kind ", "", false ) );
			_attributes.Add( new Attribute(Stage.River,"StraightFlush",typeof(Flop),
											"StraightFlush",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a straight flush ", "", false ) );
			// The game-state attributes for the river read Snapshot, as on the other stages.
			_attributes.Add( new Attribute(Stage.River, "PotSize",
											typeof(Snapshot),"PotSize",typeof(double),
											"num1-100","",
											HighLevel.Game, "Pot size ", " the pot size is ", false ) );
			_attributes.Add( new Attribute(Stage.River, "Position",
											typeof(Snapshot),"Position",typeof(double),
											"num1-100","",
											HighLevel.Game,"My position is "," my Position is ", false ) );
			_attributes.Add(new Attribute(Stage.River, "Rank", typeof(Snapshot),
				"Rank",typeof(double),"num1-100",
				"", HighLevel.Game," my current hand rank "," my current hand rank is ", false));
			_attributes.Add(new Attribute(Stage.River, "Simul", typeof(Snapshot),
											"Simul",typeof(double),"num1-100","",
											HighLevel.Game," my chance to win "," my chance to win is ", false));
			_attributes.Add(new Attribute(Stage.River, "CallersBefore", typeof(Snapshot),
				                            "CallersBefore",typeof(int),"num1-10",
				                            "",HighLevel.Game,"Callers before me "," callers before me are ", false));
			_attributes.Add(new Attribute(Stage.River,"PlayersAfter",typeof(Snapshot),
											"PlayersAfter",typeof(int),"num1-10",
											"",HighLevel.Game,
											"Players after me "," players after me are ", false ));
			_attributes.Add(new Attribute(Stage.River,"Active",typeof(Snapshot),
											"Active",typeof(int),"num1-10",
											"",HighLevel.Game,
											"Total players in hand"," total players in hand are ", false  ));

			_attributes.Add( new Attribute(Stage.River, "BetLevel", typeof(Snapshot),
											"BetLevel",typeof(int),"num1-10",
											"", HighLevel.Game, "Bet level ",
											" the current bet level is ", false ) );
		}
		/// <summary>
		/// This returns the live list, not a copy, so changes made by callers change what
		/// GetAttribute sees.
		/// </summary>
		public ArrayList Attributes
		{
			get
			{
				return _attributes;
			}
		}
		/// <summary>
		/// The search is linear and case-sensitive. It returns the earliest entry with that name,
		/// which is the flop one for shared names, or null when nothing matches.
		/// </summary>
		public Attribute GetAttribute( string name )
		{
			foreach ( Attribute ar in _attributes)
			{
				if ( ar.Name == name )
					return ar;
			}
			return null;					
		}


		/// <summary>
		/// This turns a range key into the operand strings offered for an attribute. An unknown key
		/// gives null.
		/// </summary>
		public static string[] GenerateStrings( string kind )
		{
			// "cards" yields 14 labels, running from A down to 2 and then A again.
			if ( kind == "cards" )
			{
				string[] ss = new string[14] ;
				ss[0] = "A";
				ss[1] = "K";
				ss[2] = "Q";
				ss[3] = "J";
				ss[4] = "T";
				ss[5] = "9";
				ss[6] = "8";
				ss[7] = "7";
				ss[8] = "6";
				ss[9] = "5";
				ss[10] = "4";
				ss[11] = "3";
				ss[12] = "2";
				ss[13] = "A";
				return ss;
			}
			// "bools" yields exactly two strings, "true" then "false".
			if ( kind == "bools")
			{
				string[] ss = new string[2];
				ss[0] = "true";
				ss[1] = "false";
				return ss;
			}
			// A null kind passes the two equality checks and then throws here.
			if ( kind.StartsWith("num"))
			{
				// For "num1-10", IndexOf('-') is 4, so first = Substring(3, 1) = "1" and second =
				// Substring(5) = "10". With no '-', IndexOf gives -1 and the negative length
				// throws.
				string first = kind.Substring(3, kind.IndexOf('-') - 3 );
				string second = kind.Substring(kind.IndexOf('-') + 1);
				// Convert.ToInt16 throws if either bound is not numeric or is above 32767.
				int m = Convert.ToInt16( first );
				int n = Convert.ToInt16( second );
				ArrayList al = new ArrayList();
				// Both bounds are included, so "num1-10" gives ten strings, "1" through "10". If m
				// is greater than n, the result is an empty array.
				for ( int i = m; i <= n; i++ )
				{
					al.Add( i.ToString() );
				}
				return (string[])al.ToArray(typeof(string));
			}
			
			return null;
		}
	}
}
