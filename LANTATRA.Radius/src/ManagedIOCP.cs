using System.Collections.Generic;
using System.Threading;

namespace LANTATRA.Radius
{
	/*----------------------------------------------------------------------*/
	/// <summary> 
	/// A managed IO completion queue. Objects dispatched to it are handed to 
	/// the threads registered with it, each of which waits through its own 
	/// IOCPHandle. At most the given number of threads are active at once. 
	/// </summary> 
	public class ManagedIOCP {
	
		private Queue<object> _objects = new Queue<object>();
		private Queue<IOCPHandle> _waitingHandles = new Queue<IOCPHandle>();
		private List<IOCPHandle> _handles = new List<IOCPHandle>();
		private int _maxConcurrentThreads;
		private int _activeThreads = 0;
		private volatile bool _running = true;
	
		public ManagedIOCP(int maxConcurrentThreads) {
			_maxConcurrentThreads = maxConcurrentThreads;
		}
	
		/// <summary> 
		/// Registers the calling thread and returns the IOCPHandle it waits on; 
		/// once the queue is closed, the handle comes back already invalid. 
		/// </summary> 
		public IOCPHandle Register() {
			IOCPHandle handle = new IOCPHandle(this, Thread.CurrentThread);
			lock(_handles) {
				if(_running)
					_handles.Add(handle);
				else
					handle.InvalidateOwningManagedIOCP();
			}
			return handle;
		}
	
		/// <summary> 
		/// Queues an object and wakes a waiting thread to dequeue it; when no 
		/// thread has queued its handle, every registered thread is woken. 
		/// </summary> 
		public void Dispatch(object obj) {
			lock(_objects) {
				_objects.Enqueue(obj);
			}
			IOCPHandle handle = null;
			lock(_waitingHandles) {
				if(_waitingHandles.Count > 0)
					handle = _waitingHandles.Dequeue();
			}
			if(handle != null) {
				handle.SetEvent();
			} else {
				lock(_handles) {
					foreach(IOCPHandle h in _handles)
						h.SetEvent();
				}
			}
		}
	
		/// <summary> 
		/// Stops the queue: every handle is invalidated and its thread woken, so 
		/// that its Wait throws a ManagedIOCPException. 
		/// </summary> 
		public void Close() {
			_running = false;
			lock(_handles) {
				foreach(IOCPHandle h in _handles) {
					h.InvalidateOwningManagedIOCP();
					h.SetEvent();
				}
				_handles.Clear();
			}
		}
	
		public bool IsRunning {
			get {
				return _running;
			}
		}
	
		internal bool IncrementActiveThreads() {
			lock(this) {
				if(_activeThreads >= _maxConcurrentThreads)
					return false;
				_activeThreads++;
				return true;
			}
		}
	
		internal void DecrementActiveThreads() {
			lock(this) {
				_activeThreads--;
			}
		}
	
		internal object GetNextObject(ref bool timeOut) {
			lock(_objects) {
				timeOut = (_objects.Count == 0);
				return timeOut ? null : _objects.Dequeue();
			}
		}
	
		internal void QueueIOCPHandle(IOCPHandle handle) {
			lock(_waitingHandles) {
				_waitingHandles.Enqueue(handle);
			}
		}
	
	} //-- End of ManagedIOCP

}
