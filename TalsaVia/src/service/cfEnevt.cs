/*
 * Declares the empty class cfEnevt, which has only a parameterless constructor and no other
 * members.
 */
using System.Windows.Forms;

namespace TalsaVia.service
{
    public class cfEnevt
    {
        public cfEnevt()
        {

        }
    }
}
