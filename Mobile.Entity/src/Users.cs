/*
 * Describes a user record serialized with protobuf-net, with ID, Name and PassWord as optional
 * fields 1 to 3 that are backed by private fields.
 */
using ProtoBuf;

namespace Mobile.Entity
{
    [ProtoContract]
    public class Users
    {
        /// <summary>
        /// ID starts at -1 and the strings start empty, so a record that omits these fields keeps
        /// these values.
        /// </summary>
        int iD = -1;
        string name = string.Empty;
        string passWord = string.Empty;
        public Users() { }
        [ProtoMember(1, IsRequired = false)]
        public int ID
        {
            get { return iD; }
            set { iD = value; }
        }

        [ProtoMember(2, IsRequired = false)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [ProtoMember(3, IsRequired = false)]
        public string PassWord
        {
            get { return passWord; }
            set { passWord = value; }
        }
    }
}
