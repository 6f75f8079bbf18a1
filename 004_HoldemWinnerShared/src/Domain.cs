using System;
using System.Collections;
using Holdem.Winner.Shared;

namespace Holdem.Winner.Shared
{
	public class Domain
	{
		private ArrayList _attributes;
		
		public Domain()
		{
			_attributes = new ArrayList();
			AddFlop();
			AddTurn();
			AddRiver();
		}
		private void AddFlop()
		{
			_attributes.Add( new Attribute( Stage.FLOP, "Tripled", typeof(Flop),
											 "TripledB",   typeof(bool),
											 "bools", "",
											 HighLevel.Board, " the board has tripled ", "", false ) );
			_attributes.Add( new Attribute( Stage.FLOP, "Paired", typeof(Flop),
											 "PairedB",    typeof(bool),
											 "bools", "",
											 HighLevel.Board, " the board has paired ", "", false ) );
			_attributes.Add( new Attribute( Stage.FLOP, "ThreeRow", typeof(Flop),
											 "ThreeInARowB", typeof(bool),
											 "bools", "",
											 HighLevel.Board, " the board has three in a row ", "", false ) );
			_attributes.Add(new Attribute(Stage.FLOP,"SameSuit",
				typeof(Flop),"SameSuitI",typeof(int),
				"num1-10","",
				HighLevel.Board," Same suit "," Cards of the same suit are ", false));
			_attributes.Add( new Attribute( Stage.FLOP, "TopPair", typeof(Flop),
				"TopPairB",   typeof(bool),
				"bools", "",
				HighLevel.MyHand, " I have a top pair ","", false));
			_attributes.Add(new Attribute(Stage.FLOP,"Trips",typeof(Flop),
				"TripsB",typeof(bool),
				"bools","",
				HighLevel.MyHand," I have trips ","", false));			
			_attributes.Add(new Attribute(Stage.FLOP,
				"A set",typeof(Flop),"SetB",typeof(bool),
				"bools","",
				HighLevel.MyHand," I have a set "," the card is ",
				typeof(Flop),"SetV","cards"));
			_attributes.Add(new Attribute(Stage.FLOP,"TwoPairs",typeof(Flop),
										  "TwoPairsB",typeof(bool),
										  "bools","",HighLevel.MyHand,
										  " I have a two pairs ","", false));
			_attributes.Add(new Attribute(Stage.FLOP,"AnyPair",typeof(Flop),
				"AnyPairB",typeof(bool),
				"bools","",HighLevel.MyHand,
				" I have any pair ","", false));
			_attributes.Add( new Attribute(Stage.FLOP,"Overcards",typeof(Flop),
											 "OvercardsI",typeof(int),
											"num1-10","",
											 HighLevel.MyHand, " my overcards are ","", false));
			_attributes.Add( new Attribute(Stage.FLOP,"Straight",typeof(Flop),
											 "Straight",typeof(bool),
											 "bools", "",
											 HighLevel.MyHand , " I have a straight ", "", false) );
			_attributes.Add( new Attribute(Stage.FLOP,"Flush",typeof(Flop),
											 "Flush",typeof(bool),
											 "bools", "",
											 HighLevel.MyHand , " I have a flush ", "", false) );
			_attributes.Add( new Attribute(Stage.FLOP,"FullHouse",typeof(Flop),
											 "FullHouse",typeof(bool),
											 "bools", "",
											 HighLevel.MyHand , " I have a full house ", "", false) );
			_attributes.Add( new Attribute(Stage.FLOP,"FourKind",typeof(Flop),
											 "FourKind",typeof(bool),
											 "bools", "",
											 HighLevel.MyHand , " I have 4 of a kind ", "", false) );
			_attributes.Add( new Attribute(Stage.FLOP,"StraightFlush",typeof(Flop),
											 "StraightFlush",typeof(bool),
											 "bools", "",
											HighLevel.MyHand , " I have a straight flush ", "", false) );
			_attributes.Add( new Attribute(Stage.FLOP, "PotSize",
											typeof(Snapshot),"PotSize",typeof(double),
											"num1-100","",
											HighLevel.Game, "Pot size ", " the pot size is ", false ) );
			_attributes.Add( new Attribute(Stage.FLOP, "Position",
											typeof(Snapshot),"Position",typeof(double),
											"num1-100","",
											HighLevel.Game,"My position is "," my Position is ", false ) );
			_attributes.Add(new Attribute(Stage.FLOP, "Rank", typeof(Snapshot),
										  "Rank",typeof(double),"num1-100",
										  "", HighLevel.Game," my current hand rank "," my current hand rank is ", false));
			_attributes.Add(new Attribute(Stage.FLOP, "Simul", typeof(Snapshot),
				"Simul",typeof(double),"num1-100","",
				HighLevel.Game," my chance to win "," my chance to win is ", false));
			_attributes.Add(new Attribute(Stage.FLOP, "CallersBefore", typeof(Snapshot),
				"CallersBefore",typeof(int),"num1-10",
				"",HighLevel.Game,"Callers before me "," callers before me are ", false));
			_attributes.Add(new Attribute(Stage.FLOP,"PlayersAfter",typeof(Snapshot),
				"PlayersAfter",typeof(int),"num1-10",
				"",HighLevel.Game,
				"Players after me "," players after me are ", false));
			_attributes.Add(new Attribute(Stage.FLOP,"Active",typeof(Snapshot),
				"Active",typeof(int),"num1-10",
				"",HighLevel.Game,
				"Total players in hand"," total players in hand are ", false));

			_attributes.Add( new Attribute(Stage.FLOP, "BetLevel", typeof(Snapshot),
											"BetLevel",typeof(int),"num1-10",
											"", HighLevel.Game, "Bet level ",
											" the current bet level is ", false ) );
		}

		private void AddTurn()
		{
			_attributes.Add( new Attribute( Stage.TURN, "Tripled", typeof(Turn),
											"TripledB",   typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has tripled ", "",false ) );
			_attributes.Add( new Attribute( Stage.TURN, "Paired", typeof(Turn),
											"PairedB",    typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has paired ", "",false  ) );
			_attributes.Add( new Attribute( Stage.TURN, "ThreeRow", typeof(Turn),
											"ThreeInARowB", typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has three in a row ", "",false  ) );
			_attributes.Add(new Attribute(Stage.TURN,"SameSuit",
										   typeof(Turn),"SameSuitI",typeof(int),
										   "num1-10","",
										    HighLevel.Board," Same suit "," Cards of the same suit are ", false));
			_attributes.Add( new Attribute( Stage.TURN, "TopPair", typeof(Turn),
											"TopPairB",   typeof(bool),
											"bools", "",
											HighLevel.MyHand, " I have a top pair ","",false  ));
			_attributes.Add(new Attribute(Stage.TURN,"Trips",typeof(Turn),
											"TripsB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have trips ","",false ));			
			_attributes.Add(new Attribute(Stage.TURN,
											"A set",typeof(Turn),"SetB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have a set "," the card is ",
											typeof(Turn),"SetV","cards"));
			_attributes.Add(new Attribute(Stage.TURN,"TwoPairs",typeof(Turn),
										  	"TwoPairsB",typeof(bool),
										  	"bools","",
										   	HighLevel.MyHand," I have a two pairs ","",false ));
			_attributes.Add(new Attribute(Stage.TURN,"AnyPair",typeof(Turn),
											"AnyPairB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have any pair ","",false  ));
			_attributes.Add( new Attribute(Stage.TURN,"Overcards",typeof(Turn),
												"OvercardsI",typeof(int),
												"num1-10","",
												 HighLevel.MyHand, " my overcards are ","", false));
			_attributes.Add( new Attribute(Stage.TURN,"Straight",typeof(Turn),
											"Straight",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a straight ", "",false  ) );
			_attributes.Add( new Attribute(Stage.TURN,"Flush",typeof(Turn),
											"Flush",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a flush ", "", false ) );
			_attributes.Add( new Attribute(Stage.TURN,"FullHouse",typeof(Turn),
											"FullHouse",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a full house ", "", false ) );
			_attributes.Add( new Attribute(Stage.TURN,"FourKind",typeof(Turn),
											"FourKind",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have 4 of a kind ", "",false  ) );
			_attributes.Add( new Attribute(Stage.TURN,"StraightFlush",typeof(Turn),
											"StraightFlush",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a straight flush ", "", false ) );
			_attributes.Add( new Attribute(Stage.TURN, "PotSize",
											typeof(Snapshot),"PotSize",typeof(double),
											"num1-100","",
											HighLevel.Game, "Pot size ", " the pot size is ",false  ) );
			_attributes.Add( new Attribute(Stage.TURN, "Position",
											typeof(Snapshot),"Position",typeof(double),
											"num1-100","",
											HighLevel.Game,"My position is "," my Position is ", false  ) );
			_attributes.Add(new Attribute(Stage.TURN, "Rank", typeof(Snapshot),
										   "Rank",typeof(double),"num1-100",
										   "", HighLevel.Game," my current hand rank "," my current hand rank is ", false));
			_attributes.Add(new Attribute(Stage.TURN, "Simul", typeof(Snapshot),
											"Simul",typeof(double),"num1-100","",
											HighLevel.Game," my chance to win "," my chance to win is ", false));
			_attributes.Add(new Attribute(Stage.TURN, "CallersBefore", typeof(Snapshot),
											"CallersBefore",typeof(int),"num1-10",
											"",HighLevel.Game,"Callers before me "," callers before me are ", false));
			_attributes.Add(new Attribute(Stage.TURN,"PlayersAfter",typeof(Snapshot),
											"PlayersAfter",typeof(int),"num1-10",
											"",HighLevel.Game,
				                            "Players after me "," players after me are ", false));
			_attributes.Add(new Attribute(Stage.TURN,"Active",typeof(Snapshot),
											"Active",typeof(int),"num1-10",
											"",HighLevel.Game,
											"Total players in hand"," total players in hand are ", false));

			_attributes.Add( new Attribute(Stage.TURN, "BetLevel", typeof(Snapshot),
											"BetLevel",typeof(int),"num1-10",
											"", HighLevel.Game, "Bet level ",
											" the current bet level is ", false ) );
		}
		private void AddRiver()
		{
			_attributes.Add( new Attribute( Stage.RIVER, "Tripled", typeof(Flop),
											"TripledB",   typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has tripled ", "",false  ) );
			_attributes.Add( new Attribute( Stage.RIVER, "Paired", typeof(Flop),
											"PairedB",    typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has paired ", "",false  ) );
			_attributes.Add( new Attribute( Stage.RIVER, "ThreeRow", typeof(Flop),
											"ThreeInARowB", typeof(bool),
											"bools", "",
											HighLevel.Board, " the board has three in a row ", "", false ) );
			_attributes.Add(new Attribute(Stage.RIVER,"SameSuit",
											typeof(Flop),"SameSuitI",typeof(int),
											"num1-10","",
											 HighLevel.Board," Same suit "," Cards of the same suit are ", false));
			_attributes.Add( new Attribute( Stage.RIVER, "TopPair", typeof(Flop),
											"TopPairB",   typeof(bool),
											"bools", "",
											HighLevel.MyHand, " I have a top pair ","", false ));
			_attributes.Add(new Attribute(Stage.RIVER,"Trips",typeof(Flop),
											"TripsB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have trips ", "", false));			
			_attributes.Add(new Attribute(Stage.RIVER,
											"A set",typeof(Flop),"SetB",typeof(bool),
											"bools","",
											HighLevel.MyHand," I have a set "," the card is ",
											typeof(Flop),"SetV","cards"));
			_attributes.Add(new Attribute(Stage.RIVER,"TwoPairs",typeof(Flop),
											"TwoPairsB",typeof(bool),
											"bools","",HighLevel.MyHand,
											" I have a two pairs ","", false ));
			_attributes.Add(new Attribute(Stage.RIVER,"AnyPair",typeof(Flop),
											"AnyPairB",typeof(bool),
											"bools","",HighLevel.MyHand,
											" I have any pair ","", false  ));
			_attributes.Add( new Attribute(Stage.RIVER,"Overcards",typeof(Flop),
											"OvercardsI",typeof(int),
											"num1-10","",
											 HighLevel.MyHand, " my overcards are ","", false  ));
			_attributes.Add( new Attribute(Stage.RIVER,"Straight",typeof(Flop),
											"Straight",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a straight ", "", false ) );
			_attributes.Add( new Attribute(Stage.RIVER,"Flush",typeof(Flop),
											"Flush",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a flush ", "", false ) );
			_attributes.Add( new Attribute(Stage.RIVER,"FullHouse",typeof(Flop),
											"FullHouse",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a full house ", "", false ) );
			_attributes.Add( new Attribute(Stage.RIVER,"FourKind",typeof(Flop),
											"FourKind",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have 4 of a kind ", "", false ) );
			_attributes.Add( new Attribute(Stage.RIVER,"StraightFlush",typeof(Flop),
											"StraightFlush",typeof(bool),
											"bools", "",
											HighLevel.MyHand , " I have a straight flush ", "", false ) );
			_attributes.Add( new Attribute(Stage.RIVER, "PotSize",
											typeof(Snapshot),"PotSize",typeof(double),
											"num1-100","",
											HighLevel.Game, "Pot size ", " the pot size is ", false ) );
			_attributes.Add( new Attribute(Stage.RIVER, "Position",
											typeof(Snapshot),"Position",typeof(double),
											"num1-100","",
											HighLevel.Game,"My position is "," my Position is ", false ) );
			_attributes.Add(new Attribute(Stage.RIVER, "Rank", typeof(Snapshot),
				"Rank",typeof(double),"num1-100",
				"", HighLevel.Game," my current hand rank "," my current hand rank is ", false));
			_attributes.Add(new Attribute(Stage.RIVER, "Simul", typeof(Snapshot),
											"Simul",typeof(double),"num1-100","",
											HighLevel.Game," my chance to win "," my chance to win is ", false));
			_attributes.Add(new Attribute(Stage.RIVER, "CallersBefore", typeof(Snapshot),
				                            "CallersBefore",typeof(int),"num1-10",
				                            "",HighLevel.Game,"Callers before me "," callers before me are ", false));
			_attributes.Add(new Attribute(Stage.RIVER,"PlayersAfter",typeof(Snapshot),
											"PlayersAfter",typeof(int),"num1-10",
											"",HighLevel.Game,
											"Players after me "," players after me are ", false ));
			_attributes.Add(new Attribute(Stage.RIVER,"Active",typeof(Snapshot),
											"Active",typeof(int),"num1-10",
											"",HighLevel.Game,
											"Total players in hand"," total players in hand are ", false  ));

			_attributes.Add( new Attribute(Stage.RIVER, "BetLevel", typeof(Snapshot),
											"BetLevel",typeof(int),"num1-10",
											"", HighLevel.Game, "Bet level ",
											" the current bet level is ", false ) );
		}
		public ArrayList Attributes
		{
			get
			{
				return _attributes;
			}
		}
		public Attribute GetAttribute( string name )
		{
			foreach ( Attribute ar in _attributes)
			{
				if ( ar.Name == name )
					return ar;
			}
			return null;					
		}


		public static string[] GenerateStrings( string kind )
		{
			if ( kind == "cards" )
			{
				string[] ss = new string[14] ;
				ss[0] = "A";
				ss[1] = "K";
				ss[2] = "Q";
				ss[3] = "J";
				ss[4] = "10";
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
			if ( kind == "bools")
			{
				string[] ss = new string[2];
				ss[0] = "true";
				ss[1] = "false";
				return ss;
			}
			if ( kind.StartsWith("num"))
			{
				string first = kind.Substring(3, kind.IndexOf('-') - 3 );
				string second = kind.Substring(kind.IndexOf('-') + 1);
				int m = Convert.ToInt16( first );
				int n = Convert.ToInt16( second );
				ArrayList al = new ArrayList();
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
