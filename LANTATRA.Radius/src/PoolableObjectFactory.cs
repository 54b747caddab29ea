/*
 * Abstract creation hook that subclasses implement to build new pooled objects.
 */
namespace LANTATRA.Radius
{
    public abstract class PoolableObjectFactory
    {
        public abstract PoolableObject CreatePoolableObject();
    }
}
