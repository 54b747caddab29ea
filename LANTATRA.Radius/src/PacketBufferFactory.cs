/*
 * Supplies a new UDPPacketBuffer each time the pool asks this factory for an object.
 */
namespace LANTATRA.Radius
{
    public class PacketBufferFactory : PoolableObjectFactory
    {
        #region Public Methods

        public override PoolableObject CreatePoolableObject()
        {
            return new UDPPacketBuffer();
        }

        #endregion
    }
}
