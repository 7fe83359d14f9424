/*
 * Connects managed code to a native chess engine library through P/Invoke and callbacks. The
 * static constructor registers the log callback, initialises the library, hands over four
 * callbacks, and queues the UCI setup commands. SendCommand only enqueues text; CommitCommands
 * calls the wakeup entry point, and the native side then drains the queue through CommandIsWaiting
 * and GetCommand. The engine's replies come back through DoMove, which forwards a move to
 * BoardViewController, and AddHintMove, which collects hints until a zero move publishes them.
 * ClearHintMoves must run before the first hint arrives, because HintMoves starts as null.
 */
using Chess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IXTADOR.IxneLio.Android.Views.Chessboard;

namespace IXTADOR.IxneLio.Android
{
    public static class Engine
    {
        /// <summary>
        /// These signatures must match the callbacks the native library expects, since XamarinInit
        /// passes instances of them.
        /// </summary>
        public delegate void AddHintMoveDelegate(int move, int score, int depth, int key);
        public delegate bool CommandIsWaitingDelegate();
        public delegate void DoMoveDelegate(int move, int score, int key);
        public delegate string GetCommandDelegate();
        public delegate void LogFn(string message);

        [DllImport("chessengine", EntryPoint = "set_debug_log_function")]
        public static extern void SetLogFunction (LogFn l);

        [DllImport("chessengine", EntryPoint = "init")]
        public static extern void Init ();

        /// <summary>
        /// Receives the four callbacks from the static readonly fields below, so the same delegate
        /// objects stay reachable for as long as the native side holds them.
        /// </summary>
        [DllImport ("chessengine", EntryPoint = "xamarin_init")]
        public static extern void XamarinInit (CommandIsWaitingDelegate f1, GetCommandDelegate f2, DoMoveDelegate f3, AddHintMoveDelegate f4);

        [DllImport("chessengine", EntryPoint = "xamarin_thread_wakeup")]
        public static extern void Wakeup();

        /// <summary>
        /// Locked on every use: the native side reads it through the callbacks on its own thread
        /// while managed code enqueues.
        /// </summary>
        private static Queue<string> commandQueue = new Queue<string>();

        /// <summary>
        /// The native side keeps the callbacks, so their delegates must live as long as the engine.
        /// </summary>
        private static readonly LogFn logCallback = Log;
        private static readonly CommandIsWaitingDelegate commandIsWaitingCallback = CommandIsWaiting;
        private static readonly GetCommandDelegate getCommandCallback = GetCommand;
        private static readonly DoMoveDelegate doMoveCallback = DoMove;
        private static readonly AddHintMoveDelegate addHintMoveCallback = AddHintMove;

        public static BoardController BoardViewController
        {
            get;
            set;
        }

        private static void Log(string message)
        {
            System.Console.WriteLine("ENGINE DEBUG: " + message);
        }

        /// <summary>
        /// Nothing reaches the engine here; the command waits in the queue until CommitCommands
        /// wakes the native side.
        /// </summary>
        public static void SendCommand(string command)
        {
            System.Console.WriteLine("sending command: " + command);
            lock (commandQueue)
                commandQueue.Enqueue(command);
        }

        public static bool CommandIsWaiting()
        {
            lock (commandQueue)
                return commandQueue.Count > 0;
        }

        /// <summary>
        /// Queue.Dequeue throws InvalidOperationException on an empty queue, so a caller must see
        /// CommandIsWaiting return true first.
        /// </summary>
        public static string GetCommand()
        {
            lock (commandQueue)
                return commandQueue.Dequeue();
        }

        /// <summary>
        /// If no board controller is set, the move is dropped without error.
        /// </summary>
        public static void DoMove(int move, int score, int key)
        {
			if (BoardViewController != null) {
				BoardViewController.EngineMove (move, score, key);
			}
        }

        /// <summary>
        /// Keyed by move, so a later report for the same move replaces the earlier score and depth.
        /// </summary>
        private static Dictionary<int, HintMove> HintMoves;
        public static void ClearHintMoves()
        {
            HintMoves = new Dictionary<int, HintMove>();
        }

        /// <summary>
        /// A move of 0 ends a batch and publishes the collected hints, best first: scores 30, -10
        /// and 120 are published as 120, 30, -10. Both branches need ClearHintMoves to have run,
        /// and the zero branch also needs BoardViewController to be set.
        /// </summary>
        public static void AddHintMove(int move, int score, int depth, int key)
        {
            if(move != 0)
            {
                HintMoves[move] = new HintMove(move, score, depth, key);
            }
            else
            {
                BoardViewController.HintInfo = HintMoves.Values.OrderBy(x => -1 * x.Score).ToList();
            }
        }

        /// <summary>
        /// The wakeup is sent only when at least one command is queued, so an empty commit does
        /// nothing.
        /// </summary>
        public static void CommitCommands()
        {
            if (CommandIsWaiting())
                Wakeup();
        }

        /// <summary>
        /// Order matters: the log function comes first so that Init can report, and the callbacks
        /// are registered before any command is queued. The four commands wait in the queue until
        /// the first CommitCommands.
        /// </summary>
        static Engine()
        {
            SetLogFunction(logCallback);
            Init();
            XamarinInit(commandIsWaitingCallback, getCommandCallback, doMoveCallback, addHintMoveCallback);
            SendCommand("uci");
            SendCommand("setoption name Randomness value 4");
            SendCommand("setoption name Threads value 1");
            SendCommand("setoption name Hash value 32");
        }
    }
}
