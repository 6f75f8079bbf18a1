using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The forms share one message loop and SystemSettings.THE_PATH is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Holdem.Winner.Shared.Tests
{
    static class Helpers
    {
        /// <summary>The choices with a bet to face, and with none: fold, then call or check, then raise or bet.</summary>
        public static readonly Action[] FacingBet = { Action.Fold, Action.Call, Action.Raise };
        public static readonly Action[] NoBet = { Action.Fold, Action.Check, Action.Bet };

        public static readonly double[] Costs = { 0, 1, 2 };

        /// <summary>
        /// One decision: hole cards first, then the board in five slots, NoCard where none is dealt
        /// yet; 1 caller before and 1 player after.
        /// </summary>
        public static Action Decide(Agent agent, Action[] choices, Stage stage, string cards, int position = 3,
            float level = 1, double pot = 10)
        {
            Card[] c = Cards(cards);
            Card[] board = c.Length > 2 ? c.Skip(2).Concat(Enumerable.Repeat(Card.NoCard, 7 - c.Length)).ToArray() : null;
            return agent.DecideReal(choices, stage, c.Take(2).ToArray(), board, level, 0, Costs, pot,
                position, 1, 1, "g1", "history");
        }

        /// <summary>Cards from text such as "Ah Kh".</summary>
        public static Card[] Cards(string text)
        {
            return text.Split(' ').Select(s => new Card(s)).ToArray();
        }

        /// <summary>Points SystemSettings.THE_PATH at a new empty folder and returns it.</summary>
        public static string FreshPath()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(path);
            SystemSettings.THE_PATH = path;
            return path;
        }

        /// <summary>
        /// Answers the next modal form to open (a message box or a dialog) with answer, from a
        /// timer that runs in that form's own message loop. The returned box tells how many were
        /// answered.
        /// </summary>
        public static int[] AnswerModal(Action<Form> answer)
        {
            int[] answered = { 0 };
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (modal == null) return;
                timer.Stop();
                answered[0]++;
                answer(modal);
            };
            timer.Start();
            return answered;
        }

        public static int[] CloseModal()
        {
            return AnswerModal(f => f.Close());
        }
    }
}
