/*
 * Nests ThreadState, which records the state it was created with and the managed id of the thread
 * that created it.
 */
using System.Diagnostics;
using System.Threading;

internal static class ThreadLocalStates
{
	internal sealed class ThreadState : SequenceBase<int>, br, ISequence<int>, dh, cw
	{
		[DebuggerHidden]
		public ThreadState(int initialState)
		{
			this.state = initialState;
			this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
		}

		private int state;

		private int current;

		private int initialThreadId;

		private int position;

		public int Argument;
	}
}
