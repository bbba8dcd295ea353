// Stand-in for the tracing framework's event base class and for ETW's event delivery, which are
// not to be had here: only the members that the readers and DefenderParser call.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Microsoft.Diagnostics.Tracing
{
    /// <summary>
    /// Base of every event reader. Getters decode the payload of the event being dispatched.
    /// </summary>
    public abstract class TraceEvent
    {
        protected TraceEvent(int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName)
        {
            this.eventID = eventID;
            this.taskName = taskName;
            this.opcodeName = opcodeName;
            this.providerGuid = providerGuid;
            this.providerName = providerName;
        }

        public abstract string[] PayloadNames { get; }
        public abstract object PayloadValue(int index);
        public abstract StringBuilder ToXml(StringBuilder sb);

        #region Protected
        /// <summary>
        /// Little-endian; a read past the payload's end throws ArgumentOutOfRangeException.
        /// </summary>
        protected Int32 GetInt32At(int offset)
        {
            return BinaryPrimitives.ReadInt32LittleEndian(payload.AsSpan(offset));
        }
        protected Int64 GetInt64At(int offset)
        {
            return BinaryPrimitives.ReadInt64LittleEndian(payload.AsSpan(offset));
        }
        /// <summary>
        /// Reads UTF-16LE up to, not including, the 2-byte null terminator.
        /// </summary>
        protected string GetUnicodeStringAt(int offset)
        {
            return Encoding.Unicode.GetString(payload, offset, SkipUnicodeString(offset) - 2 - offset);
        }
        /// <summary>
        /// Returns the offset just past the string's null terminator.
        /// </summary>
        protected int SkipUnicodeString(int offset)
        {
            while (BinaryPrimitives.ReadInt16LittleEndian(payload.AsSpan(offset)) != 0)
                offset += 2;
            return offset + 2;
        }
        /// <summary>
        /// Opens the element with the common attributes; the caller closes it.
        /// </summary>
        protected StringBuilder Prefix(StringBuilder sb)
        {
            sb.Append("<Event");
            XmlAttrib(sb, "EventName", taskName + "/" + opcodeName);
            return XmlAttrib(sb, "ProviderName", providerName);
        }
        protected static StringBuilder XmlAttrib(StringBuilder sb, string name, Int32 value)
        {
            return XmlAttrib(sb, name, value.ToString(CultureInfo.InvariantCulture));
        }
        protected static StringBuilder XmlAttrib(StringBuilder sb, string name, Int64 value)
        {
            return XmlAttrib(sb, name, value.ToString(CultureInfo.InvariantCulture));
        }
        protected static StringBuilder XmlAttrib(StringBuilder sb, string name, bool value)
        {
            return XmlAttrib(sb, name, value.ToString());
        }
        protected static StringBuilder XmlAttrib(StringBuilder sb, string name, string value)
        {
            value = value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
            return sb.Append(' ').Append(name).Append("=\"").Append(value).Append('"');
        }

        protected internal abstract void Dispatch();
        protected internal abstract void Validate();
        protected internal abstract Delegate Target { get; set; }

        protected string[] payloadNames;
        #endregion

        #region Private
        internal readonly int eventID;
        internal readonly Guid providerGuid;
        private readonly string taskName;
        private readonly string opcodeName;
        private readonly string providerName;
        /// <summary>
        /// The current event's payload, set by TraceEventSource before each dispatch.
        /// </summary>
        internal byte[] payload;
        #endregion
    }

    /// <summary>
    /// Stands in for ETW handing recorded events over: routes each event to the reader registered
    /// for its provider and event ID.
    /// </summary>
    public sealed class TraceEventSource
    {
        /// <summary>
        /// Hands over one recorded event. An event nobody subscribed to is passed over.
        /// </summary>
        public void Dispatch(Guid providerGuid, int eventID, byte[] payload)
        {
            TraceEvent reader;
            if (!readers.TryGetValue((providerGuid, eventID), out reader))
                return;
            reader.payload = payload;
            reader.Validate();
            reader.Dispatch();
        }

        #region Private
        /// <summary>
        /// A second reader for the same event joins its handler to the first one's.
        /// </summary>
        internal void Register(TraceEvent reader)
        {
            TraceEvent existing;
            if (readers.TryGetValue((reader.providerGuid, reader.eventID), out existing))
                existing.Target = Delegate.Combine(existing.Target, reader.Target);
            else
                readers.Add((reader.providerGuid, reader.eventID), reader);
        }
        /// <summary>
        /// Removes the handler; the reader is dropped when no handler is left.
        /// </summary>
        internal void Unregister(Guid providerGuid, int eventID, Delegate handler)
        {
            TraceEvent existing;
            if (!readers.TryGetValue((providerGuid, eventID), out existing))
                return;
            existing.Target = Delegate.Remove(existing.Target, handler);
            if (existing.Target == null)
                readers.Remove((providerGuid, eventID));
        }

        private readonly Dictionary<(Guid, int), TraceEvent> readers = new Dictionary<(Guid, int), TraceEvent>();
        #endregion
    }
}
