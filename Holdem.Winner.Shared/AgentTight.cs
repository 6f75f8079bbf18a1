/*
 * Picks an entry of choices by index from hand-strength thresholds: at preflop from the pocket
 * evaluation, at the flop and turn from board evaluations, and index 1 at the river. The index
 * starts at 0, and before returning, 0 becomes 1 when choices[1] is Check.
 */
using System;
using Holdem.Winner.Shared;

namespace Holdem.Winner.Shared
{
	public class AgentTight : Agent
	{
		public AgentTight( string name, double balance ) : base( name, balance, false )
		{
		}

		////////////////////////////////////////////////////////////////////
		public override Action DecideReal(
				Action [] choices, 
				Holdem.Winner.Shared.Stage stage, 
				Card [] hole, 
				Card [] board, 
				float bet_level,
				float prior_level,
				double [] bet_cost, 
				double potsize, 
				int position, 
				int callers_before, 
				int players_after,
				string game_code, 
				string history
				)
		{
			int		choice_index = 0;
            
			float	hand_eval = 0;
			float    attack = 0f;
			float    flop_eval = 0f;
			float	indicator = 0f;
		
			if( stage == Stage.Preflop )
			{
				hand_eval = 0;
				attack = 0;
				flop_eval = 0;
				indicator = 0;
				short	index = 0;
				// The pocket evaluation is compared with whole numbers 60 and 20, while the flop
				// and turn evaluations below are compared with fractions.
				hand_eval = _glob.EvalPocket( hole[0], hole[1], ref index );
				
                // one raise, and my hand is under 60
				if( hand_eval < 60 && bet_level <= 2 )
				{
                    choice_index++;
				}

                // my hand is under 20
                if( hand_eval < 20 )
                {
                    // This overrides the step above: hand_eval 15 at bet_level 3 gives the last
                    // choice, 45 at bet_level 1 gives index 1, and 70 keeps 0.
                    choice_index = choices.Length - 1;
                }
			}

			if( stage == Stage.Flop )
			{
				if( flop_eval == 0 )
				{
					flop_eval = _glob.EvalFlop( board[0], board[1], board[2], 
						hole[0], hole[1], 90 );
				}
				
				if( attack == 0 )
				{
					_flop = new Flop( board[0], board[1], board[2], hole[0], hole[1] );
				}

                // good flop hands, maybe fold/call
                if (flop_eval > 0.5)
                {
                    // Above 0.5 picks the last choice and above 0.20 picks index 1; for example
                    // 0.35 gives 1 and 0.1 keeps 0.
                    choice_index = choices.Length - 1;
                }
                else if (flop_eval > 0.20 || attack > 18f)
                {
                    choice_index = 1;
                }
			}
			else if( stage == Stage.Turn )
			{
				if( indicator == 0 )
				{
					indicator = _glob.EvalTurn( board[0], board[1], board[2], board[3], 
						hole[0], hole[1], 90 );
				}
				
				if( attack == 0 )
				{
					_turn = new Turn( board[0], board[1], board[2], board[3], hole[0], hole[1] );
				}

                // Same scheme as the flop with a middle threshold of 0.25.
                if (indicator > 0.5)
                {
                    choice_index = choices.Length - 1;
                }
                else if (indicator > 0.25 || attack > 22f)
                {
                    choice_index = 1;
                }

			}
			else if( stage == Stage.River )
			{
				choice_index = 1;
			}

			// never fold when a check is free
			if( choice_index == 0 && choices[1] == Action.Check )
			{
				choice_index = 1;
			}

			return choices[choice_index];
		}
	}
}
