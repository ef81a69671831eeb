/*
 * Runs queued tasks on one background worker thread. addTask_ enqueues under a lock and pulses,
 * and threadWork_ waits while the queue is empty, dequeues in FIFO order and runs each task
 * outside the lock, so tasks run one at a time in the order they were added. The worker starts in
 * Start, so tasks added earlier wait in the queue until then. A task that throws is still marked
 * done.
 */
using System.Threading;
using System.Collections.Generic;

namespace DRAROTEC
{
	/// <summary>
	/// Base class for queued work; subclasses override Execute, and callers poll isDone to learn
	/// when the worker has finished with it.
	/// </summary>
	public class SysThreadTask
	{
		bool isDone_ = false;
		public bool isDone
		{
			get{ return isDone_; }
			// Ignores the assigned value, so the flag can only go from false to true.
			set{ isDone_ = true; }
		}

		/// <summary>
		/// Runs on the worker thread, not on the thread that queued the task.
		/// </summary>
		public virtual void Execute()
		{
		}
	}

	public class SysThreadPool : SysSingletonBase<SysThreadPool>
	{
		Thread thread_;
		Queue<SysThreadTask> tasks_ = new Queue<SysThreadTask>();
		object lockObject_ = new object();

		public static void AddTask(SysThreadTask task)
		{
			instance.addTask_(task);
		}

		/// <summary>
		/// PulseAll wakes the worker if it is blocked in Monitor.Wait on the empty queue.
		/// </summary>
		public void addTask_(SysThreadTask task)
		{
			Monitor.Enter(lockObject_);
			try{
				tasks_.Enqueue(task);
				Monitor.PulseAll (lockObject_);
			}
			catch{
			}
			finally{
				Monitor.Exit(lockObject_);
			}
		}

		public static ThreadPriority priority
		{
			get{ return instance.thread_.Priority; }
			set{
				// Does nothing before Start has created the thread or after it has been cleared.
				if (instance != null && instance.thread_ != null)
					instance.thread_.Priority = value;
			}
		}

		/// <summary>
		/// Marked as background so the thread does not keep the process alive on exit.
		/// </summary>
		void Start()
		{
			thread_ = new Thread(threadWork_);
			thread_.IsBackground = true;
			thread_.Priority = ThreadPriority.AboveNormal;
			thread_.Start();
		}

		protected override void OnSingletonDestroy ()
		{
			// The worker never leaves its loop by itself, so it is interrupted here.
			if (thread_ != null) {
				thread_.Interrupt();
				thread_ = null;
			}
		}

		void OnApplicationQuit()
		{
			if (thread_ != null) {
				thread_.Interrupt();
				thread_ = null;
			}
		}

		void threadWork_()
		{
			try{
				for (;;) {
					SysThreadTask task = null;

					Monitor.Enter(lockObject_);
					try{
						// The loop rechecks the count after each wake-up, so a pulse with nothing
						// queued puts the worker back to waiting.
						while( tasks_.Count == 0 )
							Monitor.Wait(lockObject_);
						task = tasks_.Dequeue();
						Monitor.PulseAll(lockObject_);
					}
					catch{
					}
					finally{
						Monitor.Exit(lockObject_);
					}

					// Execute runs outside the lock, so tasks can be queued meanwhile. isDone is
					// set once it returns or throws.
					if( task != null ) {
						try{
							task.Execute();
						}
						catch{
						}
						task.isDone = true;
					}
				}
			} catch {
			}
		}
	}
}
