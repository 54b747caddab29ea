using System.Threading;

namespace LANTATRA.Radius
{
	/*----------------------------------------------------------------------*/

	/// <summary>
	/// Implements a fast lookaside list for user defined objects.
	/// </summary>
	public class ObjectPool
	{
		private PoolableObjectFactory	objectFactory;
		private PoolableObject			headPtr;
		private	PoolableObject			tailPtr;
		long							objectCount = 0;

		/// <summary>
		/// Initializes a new instance of the <see cref="LANTATRA.Radius.ObjectPool"/> class.
		/// </summary>
		/// <param name='pof'>
		/// Pof.
		/// </param>
		public ObjectPool(PoolableObjectFactory pof)
		{
			objectFactory 	= pof;
			Init();
		}

		/// <summary>
		/// Adds to pool.
		/// </summary>
		/// <param name='po'>
		/// Po.
		/// </param>
		public void AddToPool(PoolableObject po)
		{
			// Reset before linking, since another thread may take po once it is linked.
			po.UnInitialize();

			/*
			 * Add the "po" to the tail of the queue.
			 */
			PoolableObject tailCached;
			for ( ; ; )
			{
				tailCached = tailPtr; 
				PoolableObject next = tailCached.LinkedObject; 
				
				if (tailCached == tailPtr) 
				{ 
					if (next == null)
					{ 
						if (Interlocked.CompareExchange( 
							ref tailCached.LinkedObject, po, null) == null) 
							break; 
					} 
					else
					{ 
						Interlocked.CompareExchange(ref tailPtr, next, tailCached); 
					} 
				} 
			}
			// Failure means another thread already moved the tail past po.
			Interlocked.CompareExchange(ref tailPtr, po, tailCached );
			Interlocked.Increment(ref objectCount);
		}
			
		/// <summary>
		/// Gets the object.
		/// </summary>
		/// <returns>
		/// The object.
		/// </returns>
		public PoolableObject GetObject()
		{
			bool				empty = false;
			PoolableObject		tail, next, po;

			/*
			 * Dequeue from the head of the queue.
			 */
			for ( ; ; ) 
			{
				po = headPtr;
				tail = tailPtr;
				next = po.LinkedObject;
				
				if (po == headPtr) 
				{
					if (po == tail) 
					{
						if (next == null) 
						{
							empty = true;
							break;
						} 
						// Tail lags a finished append; advance it so head never passes tail.
						Interlocked.CompareExchange(ref tailPtr, next, tail);
					} 
					else 
					{ 
						// The old head is returned and its successor becomes the new sentinel.
						if (Interlocked.CompareExchange(ref headPtr, next, po) == po) 
							break;
					} 
				}
			} 
			if (empty) 
			{
				// Pool empty: build a fresh object; Count is unchanged.
				po	= objectFactory.CreatePoolableObject();
			}
			else
			{
				Interlocked.Decrement( ref objectCount );
				po.Initialize();
			}
			return po;
		}

		/// <summary>
		/// Clear this instance.
		/// </summary>
		public void Clear( )
		{
			objectCount = 0;
			Init();
		}

		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <value>
		/// The count.
		/// </value>
		public long Count
		{
			get
			{
				return objectCount;
			}
		}
	
		/// <summary>
		/// Init this instance.
		/// </summary>
		private void Init()
		{
			// Head and tail start on one sentinel; the list is empty when the head node has no
			// successor.
			headPtr	= tailPtr 	= objectFactory.CreatePoolableObject();
		}
	}
}
