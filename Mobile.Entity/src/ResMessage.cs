/*
 * Carries a single text message, serialized with protobuf-net as field 1.
 */
using ProtoBuf;

namespace Mobile.Entity
{
    [ProtoContract]
    public class ResMessage
    {
        [ProtoMember(1)]
        public string Message;

        /// <summary>
        /// Lets the serializer create instances before filling Message.
        /// </summary>
        public ResMessage() 
        {
        }

        public ResMessage(string message)
        {
            this.Message = message;
        }

    }
}
