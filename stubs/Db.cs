// Stand-in for enova365 (Soneta.Business.Db): attachments, and the global module that holds all of the session's.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Soneta.Business.Db
{
    public class Attachment : Row
    {
        // The row it is attached to; null for a global attachment.
        public Row Parent { get; set; }
        public string Name { get; set; }
        public byte[] Data { get; set; }
        public int Stamp { get; set; }
        public Stream SaveToStream() => new MemoryStream(Data);
    }

    public class GlobalModule(Session session)
    {
        public IEnumerable<Attachment> Attachments => session.Rows.OfType<Attachment>();
    }
}
