/*
 * Keeps a FIFO of battle commands whose instances are pooled per command type name, so enqueuing
 * reuses objects that earlier dequeues returned. Enqueue<T> takes an instance from that type's
 * pool, clears its flags and appends it. Dequeue removes the head and hands it back to its pool
 * through reflection, because the pool's generic type is only known at run time.
 */
using System;
using System.Collections.Generic;

namespace Rpg.Battle {
	public class CommandQueue {
		public abstract class CommandBase {
			public bool IsApplied { get; set; }
			public bool IsDirty { get; set; }
			
			protected CommandBase() { }
		}
		
		
		private class InnerQueue<T> where T: new() {
			private int			useCount = 0;
			private List<T>	itemQueue = new List<T>();
			
			public InnerQueue() {}
			
			/// <summary>
			/// Slots below useCount are handed out; a new T is created only when all stored items
			/// are in use.
			/// </summary>
			public T GetItem() {
				if( itemQueue.Count < useCount + 1 ) {
					itemQueue.Add( new T() );
				}
				T item = itemQueue[useCount];
				 ++useCount;
				return item;
			}
			
			public void BackItem(T item) {
				int idx = itemQueue.IndexOf(item, 0, useCount);		// 前の方だけ調べる
				if( idx < 0 ) { return; }
				 --useCount;
				// Swaps the returned item past the in-use range: with A, B, C in use, returning A
				// leaves C, B in use and A as the first free item.
				itemQueue[idx] = itemQueue[useCount];
				itemQueue[useCount] = item;
			}
		}
		
		
		private Dictionary<string,object>	queueMap = new Dictionary<string, object>();
		private List<CommandBase>			commandQueue = new List<CommandBase>();
		
		
		public CommandBase Peek { get { return ( commandQueue.Count > 0 ) ? commandQueue[0] : null; } }
		
		
		public CommandQueue(){}
		
		
		public T Enqueue<T>() where T:CommandBase, new() {
			Type	type = typeof(T);
			object	objValue = null;
			if( !queueMap.TryGetValue( type.Name, out objValue ) ) {
				objValue = new InnerQueue<T>();
				queueMap[type.Name] = objValue;
			}
			InnerQueue<T>	queue = (InnerQueue<T>)objValue;
			T	cmd = queue.GetItem();
			commandQueue.Add( cmd );
			cmd.IsApplied = false;
			cmd.IsDirty = false;
			return cmd;
		}
		
		public CommandBase Dequeue() {
			CommandBase cmd = Peek;
			if( cmd != null ) {
				commandQueue.RemoveAt(0);
				
				Type	type = cmd.GetType();
				object	objValue = null;
				if( queueMap.TryGetValue( type.Name, out objValue ) ) {
					Type					queType = objValue.GetType();
					System.Reflection.MethodInfo	method = queType.GetMethod("BackItem");
				  	object[]						arg1;
				   	arg1=new object[]{cmd};
				   	method.Invoke(objValue, arg1 );
				}
			}
			// The returned command is already back in its pool, so the next Enqueue of the same
			// type can hand out this same instance with its old field values.
			return cmd;
		}
	}
}
