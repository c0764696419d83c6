/*
 * A request frame: a byte buffer sized at construction, plus length fields.
 */
namespace braroRia.norbeLor
{
    public class ezRequestTrame
    {
        public byte[] data;
        public int length;
        public int expectedResponseLength;
        public ezRequestTrame(int length)
        {
            data = new byte[length];
        }
    }
}
