/*
 * Base for pooled objects; its internal LinkedObject reference is reset to null on construction,
 * initialization and uninitialization.
 */
namespace LANTATRA.Radius
{
    public class PoolableObject
	{
        internal PoolableObject LinkedObject;

	    public PoolableObject ()
		{
            Initialize();
		}
		public virtual void Initialize()
		{
            LinkedObject = null;
		}

		public virtual void UnInitialize()
		{
            LinkedObject = null;
        }
    }
}
