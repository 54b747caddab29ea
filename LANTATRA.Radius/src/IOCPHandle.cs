using System;
using System.Threading;

namespace LANTATRA.Radius
{
	/*----------------------------------------------------------------------*/
	/// <summary> 
	/// An object of this class is obtained by registering a new thread  
	/// with a ManagedIOCP instance. Subsequently, you need to use this  
	/// IOCPHandle instance to Wait on the ManagedIOCP's IO completion queue.  
	/// Multiple invocations of the IOCPHandle.Wait function from a thread  
	/// will block until an object is inserted into the IO completion queue  
	/// of the ManagedIOCP instance. At that point, the thread will return  
	/// from the Wait(), possibly with the dequeued object. Please note that  
	/// depending on how the ManagedIOCP instance has been configured, a thread  
	/// waiting on an object may become active concurrent with another thread  
	/// that just finished processing the last queued object (this will only  
	/// happen if the ManagedIOCP instance has been configured without the MIOCP_STRICT_CONCURRENCY  
	/// option).  
	/// 
	/// It is important to note here that the ManagedIOCP class has been planned  
	/// for use with ThreadPools only. So remember that if your thread is not  
	/// a part of a ThreadPool, it will not be able to use a IOCPHandle for  
	/// attempting to Wait for the function. Any such attempt will cause the Wait  
	/// funtion to throw an ManagedIOCPException. You should only pass IOCPHandle  
	/// instances to the ManagedIOCP instance, with which the thread has been  
	/// registered. Please read the MSDN Library documents to know more about  
	/// how to create ThreadPool objects and register threads with the pools.
	/// </summary> 
	public class IOCPHandle {
	
		/// <summary> 
		/// ResetEvent kernel object handle, used for notifying thread about  
		/// availability of a new object to be dequeued. 
		/// </summary> 
		private AutoResetEvent _event = new AutoResetEvent(false); 
	
		/// <summary> 
		/// The ManagedIOCP instance with which the thread has been registered. 
		/// </summary> 
		private ManagedIOCP _mIOCP = null; 
	
		/// <summary>
		/// The thread to which the IOCPHandle has been issued.
		/// </summary>
		private Thread _owningThread = null;
	
		private bool _waitingOnIOCP = false;
		private bool _firstRun = true; 
	
		/// <summary> 
		/// This member variable is used to keep track whether the thread for which  
		/// this IOCPHandle is being used, is active or allowed to process any more  
		/// objects dequeued from the Thread Pool's IO completion queue. Active thread  
		/// state signifiies that the thread was allowed to process more objects by the  
		/// Thread Pool. Inactive thread state signifiies that the thread is being waiting  
		/// on the Thread Pool's IO completion queue. Value 2 indicates a recently activated  
		/// thread. 0 - inactive, 1 - active, 2 - recently activated. 
		/// </summary> 
		internal int _active = 0;
	
		internal IOCPHandle(ManagedIOCP mIOCP, Thread owningThread) {
			_mIOCP = mIOCP;
			_owningThread = owningThread;
		}
	
		/// <summary> 
		/// This function will be called by the Managed IOCP while Queing in and  
		/// Activating threads. It sets the event signifiing that the ManagedIOCP  
		/// has succesfully queued an object and a thread needs to be activated to  
		/// deque the object. 
		/// </summary>
		internal void SetEvent() { 
			_event.Set();
		}
	
		/// <summary> 
		/// This function closed the kernel event object being used by this IOCPHandle. 
		/// </summary>
		internal void Close() { 
			_event.Close(); 
		}
	
		/// <summary> 
		/// This function must be called when when a Thread Pool instance has been  
		/// destroyed. The function resets the IOCPHandle thereby invalidating it. 
		/// The effect from a user's perspective is any sttempt to use the IOCPHandle  
		/// once the ManagedIOCP instance has been closed, will result in ManagedIOCPException  
		/// to be thrown. 
		/// </summary> 
		internal void InvalidateOwningManagedIOCP() { 
			_mIOCP = null;			
		} 	
	
		/// <summary> 
		/// Blocks the calling thread until an object can be dequeued from the  
		/// ManagedIOCP instance's IO completion queue and returns that object. 
		/// </summary> 
		public object Wait() {
			object obj;
		
			if(_mIOCP != null) {
				try {
					if(_active == 1) {
						_mIOCP.DecrementActiveThreads();
						_active = 0;
					} else if(_active == 2) {
						_active = 0;
					}
				
					if(_firstRun == true) {
						_mIOCP.QueueIOCPHandle(this);
						_firstRun = false;
					}
				
					obj = null;
					while(true) {
						if(_mIOCP.IsRunning) {
							if(_mIOCP.IncrementActiveThreads()) {
								bool timeOut = false;
								obj = _mIOCP.GetNextObject(ref timeOut);
								if(timeOut) {
									_mIOCP.DecrementActiveThreads();
									_waitingOnIOCP = true;
									_event.WaitOne();
									_waitingOnIOCP = false;
								} else {
									break;
								}
							} else {
								_waitingOnIOCP = true;
								_event.WaitOne();
								_waitingOnIOCP = false;
							}
						} else {
							_waitingOnIOCP = true;
							_event.WaitOne();
							_waitingOnIOCP = false;
						}
					}
				
					_active = 1;
					_mIOCP.QueueIOCPHandle(this);
				
					return obj;
				} catch(Exception e) {
					if(_mIOCP == null) {
						throw new ManagedIOCPException("Invalid ManagedIOCP instance. "
							+"Check whether you have unregistered the current "
							+"thread from the ManagedIOCP instance held by this "
							+"IOCPHandle .or. ManagedIOCP instance is closed.");
					} else
						throw e;
				}
			
			} else
				throw new ManagedIOCPException("Invalid ManagedIOCP instance. Check whether "
					+"you have unregistered the current thread from the ManagedIOCP instance "
					+"held by this IOCPHandle.or. ManagedIOCP instance is closed.");
		
		}
	
		/// <summary> 
		/// This function is a variation of the above function, except that an integer  
		/// parameter specifies the amount of time the thread is going to wait on the  
		/// function. 
		/// </summary> 
		public object Wait(int milliSec, ref bool timeOut) { 
			object obj;
		
			if(_mIOCP != null) {
				try {
					if(_active == 1) {
						_mIOCP.DecrementActiveThreads();
						_active = 0;
					} else if(_active == 2) {
						_active = 0;
					}
				
					if(_firstRun == true) {
						_mIOCP.QueueIOCPHandle(this);
						_firstRun = false;
					}
				
					obj = null;
					timeOut = false;
					while(true) {
						if(_mIOCP.IsRunning) {
							if(_mIOCP.IncrementActiveThreads()) {
								bool timedOut = false;
								obj = _mIOCP.GetNextObject(ref timedOut);
								if(timedOut) {
									_mIOCP.DecrementActiveThreads();
									_waitingOnIOCP = true;
									if(!_event.WaitOne(milliSec, false)) {
										timeOut = true;
										_waitingOnIOCP = false;
										break;
									}
                                    _waitingOnIOCP = false;
								} else {
									break;
								}
							} else {
								_waitingOnIOCP = true;
								if(!_event.WaitOne(milliSec, false)) {
									timeOut = true; 
									_waitingOnIOCP = false;
									break;
								}
                                _waitingOnIOCP = false;
							}
						} else {
							_waitingOnIOCP = true;
							if(!_event.WaitOne(milliSec, false)) {
								timeOut = true;
								_waitingOnIOCP = false;
								break;
							}
                            _waitingOnIOCP = false;
						}
					}
				
					// Only a dequeued object leaves the thread counted as active.
					if(!timeOut)
						_active = 1;
					_mIOCP.QueueIOCPHandle(this);
				
					return obj;
				} catch(Exception e) { 
					if(_mIOCP == null) {
						throw new ManagedIOCPException("Invalid ManagedIOCP instance. "
							+"Check whether you have unregistered the current thread "
							+"from the ManagedIOCP instance held by this IOCPHandle "
							+".or. ManagedIOCP instance is closed.");
					} else { 
						throw e;
					}
				}
			
			} else
				throw new ManagedIOCPException("Invalid ManagedIOCP instance. Check whether "
					+"you have unregistered the current thread from the ManagedIOCP instance "
					+"held by this IOCPHandle.or. ManagedIOCP instance is closed.");
		}
	
		/// <summary> 
		/// A simple property interface to get the thread the IOCPHandle  
		/// instance has been issued to. 
		/// </summary> 
		public Thread OwningThread { 
			get {
				return _owningThread;
			}
		}
	
		/// <summary> 
		/// A simple property interface to check whether the owning thread  
		/// is currently waiting on the IO completion queue. 
		/// </summary> 
		public bool WaitingOnIOCP {
			get {
				return _waitingOnIOCP;
			}
		}
	
		/// <summary> 
		/// A simple property interface to check whether the owning thread state  
		/// is still active. 
		/// </summary> 
		public int Active {
			get { 
				return _active;
			}
		}
	
		/// <summary> 
		/// A simple property interface to check whether the ManagedIOCP instance on  
		/// which the thread was registered has been closed or not. 
		/// </summary> 
		public bool Valid {
			get {
				return ((_mIOCP == null) ? false:true);
			}
		}
	
	} //-- End of IOCPHandle

}
