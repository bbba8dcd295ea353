/*
 * Decodes behavior-monitoring trace records from one provider into typed reader objects, and lets
 * callers subscribe to each kind of record through an ordinary C# event. Adding a handler to an
 * event on DefenderParser builds a reader that holds the handler together with that record's event
 * ID, task, opcode and provider identity, and registers it with the shared TraceEventSource.
 * Removing a handler asks the source to drop it, keyed by provider GUID and event ID. When a
 * matching record arrives, the reader's Dispatch hands the reader to the handler, which reads
 * fields through properties that decode the raw payload at fixed or computed byte offsets.
 * PayloadNames, PayloadValue and ToXml expose the same fields by name, by index and as XML
 * attributes, so their order and naming must stay in step with the properties.
 */
using System;
using System.Diagnostics;
using System.Text;


namespace Microsoft.Diagnostics.Tracing.Parsers.MicrosoftAntimalwareEngine
{
    /// <summary>
    /// Creates the behavior-monitoring readers and registers them with the source. Each event
    /// subscribes its handler to one event ID; the IDs are numbered 1 to 14 in reader order.
    /// </summary>
    public sealed class DefenderParser
    {
        /// <summary>
        /// Only stores the source. Nothing is registered until a handler is added to one of the
        /// events below, so constructing a parser on its own subscribes to nothing.
        /// </summary>
        public DefenderParser(TraceEventSource source)
        {
            // There is no null check here; a null source only surfaces as a NullReferenceException
            // on the first add or remove.
            this.source = source;
        }

        /// <summary>
        /// Each add constructs a fresh reader object for the one handler being added, so every
        /// subscription hands the source its own template instance.
        /// </summary>
        public event Action<BehaviorMonitoringBmDriverLoadArgsTraceData> BehaviorMonitoringBmDriverLoad
        {
            // Arguments in order: the handler, event ID 1, task 1, the task name, an empty task
            // GUID, an opcode equal to the event ID, and the opcode name. Provider GUID and name
            // come from the reader class itself, so registration cannot drift from what the reader
            // reports.
            add { source.Register(new BehaviorMonitoringBmDriverLoadArgsTraceData(value, 1, 1, "BehaviorMonitoring", Guid.Empty, 1, "BmDriverLoad", BehaviorMonitoringBmDriverLoadArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmDriverLoadArgsTraceData.GetProviderName())); }
            // Removal identifies the registration by provider GUID, event ID and the handler
            // delegate. These must be the same values the add accessor used, otherwise the pair no
            // longer refers to the same subscription.
            remove { source.Unregister(BehaviorMonitoringBmDriverLoadArgsTraceData.GetProviderGuid(), 1, value); }
        }
        /// <summary>
        /// Event 2 follows the same pattern. Its reader decodes a PID, a channel string and a
        /// 32-bit event ID whose offset depends on the string length.
        /// </summary>
        public event Action<BehaviorMonitoringBmEtwArgsTraceData> BehaviorMonitoringBmEtw
        {
            // Every event shares task 1 and the same task name, so the task does not tell the
            // events apart; only event ID and opcode (kept equal) differ between the fourteen
            // accessors.
            add { source.Register(new BehaviorMonitoringBmEtwArgsTraceData(value, 2, 1, "BehaviorMonitoring", Guid.Empty, 2, "BmEtw", BehaviorMonitoringBmEtwArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmEtwArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmEtwArgsTraceData.GetProviderGuid(), 2, value); }
        }
        /// <summary>
        /// Event 3 delivers a PID followed by one file-name string.
        /// </summary>
        public event Action<BehaviorMonitoringBmFileCreateArgsTraceData> BehaviorMonitoringBmFileCreate
        {
            add { source.Register(new BehaviorMonitoringBmFileCreateArgsTraceData(value, 3, 1, "BehaviorMonitoring", Guid.Empty, 3, "BmFileCreate", BehaviorMonitoringBmFileCreateArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmFileCreateArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmFileCreateArgsTraceData.GetProviderGuid(), 3, value); }
        }
        /// <summary>
        /// Event 4 carries two consecutive strings after the PID, so the second string's offset is
        /// computed from the first.
        /// </summary>
        public event Action<BehaviorMonitoringBmFileHardLinkArgsTraceData> BehaviorMonitoringBmFileHardLink
        {
            add { source.Register(new BehaviorMonitoringBmFileHardLinkArgsTraceData(value, 4, 1, "BehaviorMonitoring", Guid.Empty, 4, "BmFileHardLink", BehaviorMonitoringBmFileHardLinkArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmFileHardLinkArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmFileHardLinkArgsTraceData.GetProviderGuid(), 4, value); }
        }
        /// <summary>
        /// Event 5 has the same layout as event 4: a PID followed by two strings.
        /// </summary>
        public event Action<BehaviorMonitoringBmFileRenameArgsTraceData> BehaviorMonitoringBmFileRename
        {
            add { source.Register(new BehaviorMonitoringBmFileRenameArgsTraceData(value, 5, 1, "BehaviorMonitoring", Guid.Empty, 5, "BmFileRename", BehaviorMonitoringBmFileRenameArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmFileRenameArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmFileRenameArgsTraceData.GetProviderGuid(), 5, value); }
        }
        /// <summary>
        /// Event 6 delivers a PID followed by a folder-name string.
        /// </summary>
        public event Action<BehaviorMonitoringBmFolderCreateArgsTraceData> BehaviorMonitoringBmFolderCreate
        {
            add { source.Register(new BehaviorMonitoringBmFolderCreateArgsTraceData(value, 6, 1, "BehaviorMonitoring", Guid.Empty, 6, "BmFolderCreate", BehaviorMonitoringBmFolderCreateArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmFolderCreateArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmFolderCreateArgsTraceData.GetProviderGuid(), 6, value); }
        }
        /// <summary>
        /// Event 7's reader decodes only a PID; any payload bytes past offset 4 are not exposed.
        /// </summary>
        public event Action<BehaviorMonitoringBmNetworkConnectArgsTraceData> BehaviorMonitoringBmNetworkConnect
        {
            add { source.Register(new BehaviorMonitoringBmNetworkConnectArgsTraceData(value, 7, 1, "BehaviorMonitoring", Guid.Empty, 7, "BmNetworkConnect", BehaviorMonitoringBmNetworkConnectArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmNetworkConnectArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmNetworkConnectArgsTraceData.GetProviderGuid(), 7, value); }
        }
        /// <summary>
        /// Event 8 pairs the PID with a 64-bit value read directly after it.
        /// </summary>
        public event Action<BehaviorMonitoringBmNetworkDetectionArgsTraceData> BehaviorMonitoringBmNetworkDetection
        {
            add { source.Register(new BehaviorMonitoringBmNetworkDetectionArgsTraceData(value, 8, 1, "BehaviorMonitoring", Guid.Empty, 8, "BmNetworkDetection", BehaviorMonitoringBmNetworkDetectionArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmNetworkDetectionArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmNetworkDetectionArgsTraceData.GetProviderGuid(), 8, value); }
        }
        /// <summary>
        /// Event 9 has an all-fixed layout of four 32-bit fields, so none of its offsets depend on
        /// string lengths.
        /// </summary>
        public event Action<BehaviorMonitoringBmOpenProcessArgsTraceData> BehaviorMonitoringBmOpenProcess
        {
            add { source.Register(new BehaviorMonitoringBmOpenProcessArgsTraceData(value, 9, 1, "BehaviorMonitoring", Guid.Empty, 9, "BmOpenProcess", BehaviorMonitoringBmOpenProcessArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmOpenProcessArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmOpenProcessArgsTraceData.GetProviderGuid(), 9, value); }
        }
        /// <summary>
        /// Event 10 places two strings first, so every numeric field after them sits at an offset
        /// computed by skipping both strings.
        /// </summary>
        public event Action<BehaviorMonitoringBmProcessCreateArgsTraceData> BehaviorMonitoringBmProcessCreate
        {
            add { source.Register(new BehaviorMonitoringBmProcessCreateArgsTraceData(value, 10, 1, "BehaviorMonitoring", Guid.Empty, 10, "BmProcessCreate", BehaviorMonitoringBmProcessCreateArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmProcessCreateArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmProcessCreateArgsTraceData.GetProviderGuid(), 10, value); }
        }
        /// <summary>
        /// Event 11 has two fixed integers, then a string, then one more integer placed after that
        /// string.
        /// </summary>
        public event Action<BehaviorMonitoringBmProcessStartArgsTraceData> BehaviorMonitoringBmProcessStart
        {
            add { source.Register(new BehaviorMonitoringBmProcessStartArgsTraceData(value, 11, 1, "BehaviorMonitoring", Guid.Empty, 11, "BmProcessStart", BehaviorMonitoringBmProcessStartArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmProcessStartArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmProcessStartArgsTraceData.GetProviderGuid(), 11, value); }
        }
        /// <summary>
        /// Event 12 is the only event whose reader has no PID field; it starts with a 64-bit value
        /// followed by two strings.
        /// </summary>
        public event Action<BehaviorMonitoringBmProcessTaintingArgsTraceData> BehaviorMonitoringBmProcessTainting
        {
            add { source.Register(new BehaviorMonitoringBmProcessTaintingArgsTraceData(value, 12, 1, "BehaviorMonitoring", Guid.Empty, 12, "BmProcessTainting", BehaviorMonitoringBmProcessTaintingArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmProcessTaintingArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmProcessTaintingArgsTraceData.GetProviderGuid(), 12, value); }
        }
        /// <summary>
        /// Event 13 delivers a PID followed by a key path string.
        /// </summary>
        public event Action<BehaviorMonitoringBmRegistryKeyCreateArgsTraceData> BehaviorMonitoringBmRegistryKeyCreate
        {
            add { source.Register(new BehaviorMonitoringBmRegistryKeyCreateArgsTraceData(value, 13, 1, "BehaviorMonitoring", Guid.Empty, 13, "BmRegistryKeyCreate", BehaviorMonitoringBmRegistryKeyCreateArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmRegistryKeyCreateArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmRegistryKeyCreateArgsTraceData.GetProviderGuid(), 13, value); }
        }
        /// <summary>
        /// Event 14 is the last registration, the highest ID this parser knows about. Adding an
        /// event means adding both a reader class and a matching accessor with its own ID.
        /// </summary>
        public event Action<BehaviorMonitoringBmRegistryValueSetArgsTraceData> BehaviorMonitoringBmRegistryValueSet
        {
            add { source.Register(new BehaviorMonitoringBmRegistryValueSetArgsTraceData(value, 14, 1, "BehaviorMonitoring", Guid.Empty, 14, "BmRegistryValueSet", BehaviorMonitoringBmRegistryValueSetArgsTraceData.GetProviderGuid(), BehaviorMonitoringBmRegistryValueSetArgsTraceData.GetProviderName())); }
            remove { source.Unregister(BehaviorMonitoringBmRegistryValueSetArgsTraceData.GetProviderGuid(), 14, value); }
        }

        #region Private
        /// <summary>
        /// Shared by every accessor. All fourteen events register with, and unregister from, this
        /// single source instance.
        /// </summary>
        private readonly TraceEventSource source;
        #endregion
    }

    #region Event Definitions

    /// <summary>
    /// Reader for event 1. The payload is a 32-bit PID at byte 0 followed by a null-terminated
    /// UTF-16 path starting at byte 4.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmDriverLoadArgsTraceData : TraceEvent
    {
        /// <summary>
        /// Bytes 0 to 3 of the payload, read as a signed 32-bit integer.
        /// </summary>
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// The string starts right after the 4-byte PID and runs to its terminator. It is decoded
        /// from the payload on every access rather than stored.
        /// </summary>
        public string ImagePath { get { return GetUnicodeStringAt(4); } }
        /// <summary>
        /// Writes the record as a single XML element: the attributes in the same order as
        /// PayloadNames, then a self-closing end.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            // Prefix starts the element before any field attributes are appended, so it must come
            // first.
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "ImagePath", ImagePath);
            // Closing with "/>" makes the element self-closing, so the XML carries attributes only
            // and never child nodes.
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Internal, so readers are built by the parser in this assembly. The handler goes into the
        /// private Action event, and all descriptive values are passed through unchanged to the
        /// TraceEvent base constructor.
        /// </summary>
        internal BehaviorMonitoringBmDriverLoadArgsTraceData(Action<BehaviorMonitoringBmDriverLoadArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Invokes every delegate combined into Action, passing this reader so handlers read typed
        /// fields through the properties above.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Left empty, so no payload length check runs before the properties read at their offsets.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// Exposes the handler as an untyped Delegate so the base class can read or replace it. The
        /// setter casts back, and a delegate of any other type throws InvalidCastException.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmDriverLoadArgsTraceData>)value; }
        }
        /// <summary>
        /// Built lazily into the inherited payloadNames field on first request, then the same array
        /// is returned on every later call.
        /// </summary>
        public override string[] PayloadNames
        {
            get
            {
                // The position of each name here is the index PayloadValue answers to: 0 is PID
                // and 1 is ImagePath.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "ImagePath" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Maps a field index to its boxed value by calling the matching property, so each call
        /// decodes the payload again.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return ImagePath;
                // Any index other than 0 or 1 lands here.
                default:
                    // The assert only fires in debug builds because Debug.Assert is conditional.
                    // In release builds the method quietly returns null.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// This event declares no keyword bits, so zero is returned.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// The static new modifier hides the inherited member of the same name. The parser calls
        /// this method to fill the providerName argument when registering event 1.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Parses the GUID text into a new Guid on each call. Every reader class in this file
        /// returns the same text, so all fourteen events belong to one provider and differ only by
        /// event ID.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Private field-like event holding the subscriber. It is set by the constructor, replaced
        /// through Target, and invoked by Dispatch.
        /// </summary>
        private event Action<BehaviorMonitoringBmDriverLoadArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 2. The PID is at byte 0, a UTF-16 string starts at byte 4, and a 32-bit ID
    /// follows wherever that string ends.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmEtwArgsTraceData : TraceEvent
    {
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// The property is named PayloadChannel, but ToXml and PayloadNames report it as "Channel".
        /// Keep the outward name in step in both places if either is changed.
        /// </summary>
        public string PayloadChannel { get { return GetUnicodeStringAt(4); } }
        /// <summary>
        /// SkipUnicodeString(4) returns the offset just past the string's terminator. For a
        /// 3-character channel, the string takes 3×2+2=8 bytes, so EventId is read at 4+8=12.
        /// </summary>
        public Int32 EventId { get { return GetInt32At(SkipUnicodeString(4)); } }
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "Channel", PayloadChannel);
            // EventId is computed from the channel's length on each access, so it costs a scan of
            // the string every time it is read.
            XmlAttrib(sb, "EventId", EventId);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the handler and forwards the event ID, task, opcode and provider values unchanged
        /// to the base class.
        /// </summary>
        internal BehaviorMonitoringBmEtwArgsTraceData(Action<BehaviorMonitoringBmEtwArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Calls the subscribed handler with this reader for the current record.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Empty, so a payload cut short inside the channel string is not rejected here.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The setter casts to the event-2 handler type, so only handlers of this reader's own type
        /// can be assigned.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmEtwArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // Index order is PID 0, Channel 1, EventId 2, which matches both PayloadValue and
                // the attribute order in ToXml.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "Channel", "EventId" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Each index re-runs the matching property, so index 2 repeats the string skip on every
        /// call.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return PayloadChannel;
                case 2:
                    return EventId;
                default:
                    // Any index outside 0 to 2 asserts in debug builds and yields null in release
                    // builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared for event 2.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Same provider name as every other reader, which is what ties event 2 to the shared
        /// provider.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// The event 2 accessor uses this GUID for both registration and removal, so changing it
        /// here changes both.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Holds the combined handlers for event 2 and is invoked only from Dispatch.
        /// </summary>
        private event Action<BehaviorMonitoringBmEtwArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 3: a PID at byte 0 and one null-terminated UTF-16 file name from byte 4 to
    /// its terminator.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmFileCreateArgsTraceData : TraceEvent
    {
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// Because this is the last field, the string's length does not shift any other offset in
        /// this record.
        /// </summary>
        public string FileName { get { return GetUnicodeStringAt(4); } }
        /// <summary>
        /// Emits PID and FileName as attributes in payload order, then closes the element.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "FileName", FileName);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Keeps the handler and passes identity values to the base class. Building a reader does
        /// not register it; the parser's add accessor does that.
        /// </summary>
        internal BehaviorMonitoringBmFileCreateArgsTraceData(Action<BehaviorMonitoringBmFileCreateArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Forwards the current record to the handler.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Performs no checks on payload size before the fields are read.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The cast in the setter limits assignments to event-3 handlers.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmFileCreateArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // The cached array names index 0 PID and index 1 FileName.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "FileName" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Returns the boxed PID for 0 and the decoded file name for 1.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return FileName;
                default:
                    // Indexes past 1 are rejected only by the debug assert; the release path
                    // returns null.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared, so the result is zero.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Supplies the provider name that the parser passes on when registering event 3.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Same GUID as the other readers, so event 3 is told apart from them only by its event ID.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Subscriber storage for event 3, replaced through Target and invoked by Dispatch.
        /// </summary>
        private event Action<BehaviorMonitoringBmFileCreateArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 4: a PID at byte 0, then two back-to-back null-terminated UTF-16 strings.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmFileHardLinkArgsTraceData : TraceEvent
    {
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// The first string begins at the fixed offset 4, immediately after the PID.
        /// </summary>
        public string FileName { get { return GetUnicodeStringAt(4); } }
        /// <summary>
        /// The second string starts after the first one's terminator. For FileName "a.txt", 5
        /// characters plus a null take 12 bytes, so FileHardLinkName begins at 4+12=16.
        /// </summary>
        public string FileHardLinkName { get { return GetUnicodeStringAt(SkipUnicodeString(4)); } }
        /// <summary>
        /// Writes PID, FileName and FileHardLinkName in payload order; reading the last attribute
        /// scans past the first string again.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "FileName", FileName);
            XmlAttrib(sb, "FileHardLinkName", FileHardLinkName);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-4 handler and forwards the descriptive values to the base class.
        /// </summary>
        internal BehaviorMonitoringBmFileHardLinkArgsTraceData(Action<BehaviorMonitoringBmFileHardLinkArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Hands this reader to the event-4 handler.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Empty, so a missing second string is not detected before the properties read it.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The setter accepts only event-4 handler delegates; any other type fails the cast.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmFileHardLinkArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // Names are indexed PID 0, FileName 1 and FileHardLinkName 2.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "FileName", "FileHardLinkName" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Index 2 decodes the second string, which requires skipping the first string on every
        /// call.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return FileName;
                case 2:
                    return FileHardLinkName;
                default:
                    // An out-of-range index asserts in debug builds and returns null in release
                    // builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared for event 4.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Shared provider name, identical to every other reader in this file.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Event 4's add and remove accessors both depend on this value.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Handler storage for event 4.
        /// </summary>
        private event Action<BehaviorMonitoringBmFileHardLinkArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 5: a PID at byte 0, then the current file name and then the old file name,
    /// each a null-terminated UTF-16 string.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmFileRenameArgsTraceData : TraceEvent
    {
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// FileName comes first in the payload, at byte 4.
        /// </summary>
        public string FileName { get { return GetUnicodeStringAt(4); } }
        /// <summary>
        /// OldFileName comes second. For FileName "b", 1 character plus a null take 4 bytes, so it
        /// begins at byte 8.
        /// </summary>
        public string OldFileName { get { return GetUnicodeStringAt(SkipUnicodeString(4)); } }
        /// <summary>
        /// Attribute order follows payload order, so the new name appears before the old one.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "FileName", FileName);
            XmlAttrib(sb, "OldFileName", OldFileName);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Keeps the event-5 handler and passes the identity values to the base constructor.
        /// </summary>
        internal BehaviorMonitoringBmFileRenameArgsTraceData(Action<BehaviorMonitoringBmFileRenameArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Delivers the current record to the subscribed handler.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Performs no checks on payload size or string termination.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// Typed access to the handler for the base class; the setter cast restricts it to event-5
        /// handlers.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmFileRenameArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // The index order 0 PID, 1 FileName, 2 OldFileName must match the switch below.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "FileName", "OldFileName" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Returns each field boxed; index 2 skips past FileName before decoding.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return FileName;
                case 2:
                    return OldFileName;
                default:
                    // Any index outside 0 to 2 asserts in debug builds and returns null in release
                    // builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared, so zero is returned.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name used when event 5 is registered.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Provider GUID used both to register and to unregister event 5.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Stores the combined handlers for event 5.
        /// </summary>
        private event Action<BehaviorMonitoringBmFileRenameArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 6: a PID at byte 0 and a folder name string starting at byte 4.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmFolderCreateArgsTraceData : TraceEvent
    {
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// The folder name runs from byte 4 to its null terminator and is the final field.
        /// </summary>
        public string FolderName { get { return GetUnicodeStringAt(4); } }
        /// <summary>
        /// Writes PID and FolderName, then closes the element as self-closing.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "FolderName", FolderName);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-6 handler; the parser passes opcode 6 and the opcode name here.
        /// </summary>
        internal BehaviorMonitoringBmFolderCreateArgsTraceData(Action<BehaviorMonitoringBmFolderCreateArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Invokes the handler with this reader.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Empty, so there is no check that the payload holds the 4-byte PID.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// Exposes the event-6 handler to the base class, with a typed cast on set.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmFolderCreateArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // Two names: index 0 is PID and index 1 is FolderName.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "FolderName" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Returns the PID for 0 and the folder name for 1.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return FolderName;
                default:
                    // Other indexes assert in debug builds and return null in release builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// This event declares no keyword bits.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name, shared with every other reader.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Same provider GUID as all other readers in the file.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Handler storage for event 6.
        /// </summary>
        private event Action<BehaviorMonitoringBmFolderCreateArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 7. Only the 32-bit PID at byte 0 is decoded, so the element and the payload
    /// list each hold a single field.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmNetworkConnectArgsTraceData : TraceEvent
    {
        /// <summary>
        /// The first four payload bytes, read as a signed integer.
        /// </summary>
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// Emits only the PID attribute before closing the element.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-7 handler and forwards the identity values.
        /// </summary>
        internal BehaviorMonitoringBmNetworkConnectArgsTraceData(Action<BehaviorMonitoringBmNetworkConnectArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Passes this reader to the handler.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// No validation runs here.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The setter accepts only event-7 handler delegates.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmNetworkConnectArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // A one-element array, so PayloadValue answers only index 0.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Index 0 returns the PID; every other index goes to the default branch.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                default:
                    // Any nonzero index asserts in debug builds and returns null in release
                    // builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name reported for event 7.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Provider GUID that the event-7 accessors pass to the source.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Handler storage for event 7.
        /// </summary>
        private event Action<BehaviorMonitoringBmNetworkConnectArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 8: a 32-bit PID followed directly by a 64-bit ID, 12 bytes of fixed layout
    /// in total.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmNetworkDetectionArgsTraceData : TraceEvent
    {
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// Read as 8 bytes at offset 4 with no padding to an 8-byte boundary, so the value spans
        /// bytes 4 to 11.
        /// </summary>
        public Int64 DetectionId { get { return GetInt64At(4); } }
        /// <summary>
        /// Writes PID and DetectionId in payload order, then closes the element.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "DetectionId", DetectionId);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-8 handler and forwards the remaining values to the base class.
        /// </summary>
        internal BehaviorMonitoringBmNetworkDetectionArgsTraceData(Action<BehaviorMonitoringBmNetworkDetectionArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Invokes the handler for the current record.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Does not check that the payload reaches byte 11 before DetectionId is read.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The typed cast on set limits the handler to the event-8 delegate type.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmNetworkDetectionArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // Index 0 is PID and index 1 is DetectionId.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "DetectionId" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Index 1 boxes the Int64 value, so callers receive a long rather than an int.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return DetectionId;
                default:
                    // Indexes beyond 1 assert in debug builds and return null in release builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared for event 8.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name for event 8.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Provider GUID for event 8, identical to the other readers.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Handler storage for event 8.
        /// </summary>
        private event Action<BehaviorMonitoringBmNetworkDetectionArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 9: four consecutive 32-bit fields at offsets 0, 4, 8 and 12, 16 bytes in
    /// total. No field depends on a string length.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmOpenProcessArgsTraceData : TraceEvent
    {
        /// <summary>
        /// PID of the record's own process, at bytes 0 to 3.
        /// </summary>
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// Target process ID, at bytes 4 to 7.
        /// </summary>
        public Int32 TargetPID { get { return GetInt32At(4); } }
        /// <summary>
        /// Read as a signed Int32, so a mask with the top bit set appears negative; 0x80000000, for
        /// example, reads as -2147483648.
        /// </summary>
        public Int32 AccessMask { get { return GetInt32At(8); } }
        /// <summary>
        /// All four bytes at offset 12 are compared with zero, so any nonzero value reads as true,
        /// not just 1.
        /// </summary>
        public bool WasHardened { get { return GetInt32At(12) != 0; } }
        /// <summary>
        /// Emits the four fields in payload order; WasHardened is written as a bool value rather
        /// than the raw integer.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "TargetPID", TargetPID);
            XmlAttrib(sb, "AccessMask", AccessMask);
            XmlAttrib(sb, "WasHardened", WasHardened);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-9 handler and passes opcode 9 with the other values.
        /// </summary>
        internal BehaviorMonitoringBmOpenProcessArgsTraceData(Action<BehaviorMonitoringBmOpenProcessArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Hands this reader to the subscribed handler.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Empty, so a payload shorter than 16 bytes is not rejected here.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// Handler access for the base class; the setter restricts it to event-9 delegates.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmOpenProcessArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // Indexes 0 to 3 map to PID, TargetPID, AccessMask and WasHardened.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "TargetPID", "AccessMask", "WasHardened" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Index 3 returns a boxed bool, while indexes 0 to 2 return boxed ints.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return TargetPID;
                case 2:
                    return AccessMask;
                case 3:
                    return WasHardened;
                default:
                    // An index outside 0 to 3 asserts in debug builds and returns null in release
                    // builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared for event 9.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name for event 9.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Provider GUID used by the event-9 accessors.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Handler storage for event 9.
        /// </summary>
        private event Action<BehaviorMonitoringBmOpenProcessArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 10: two null-terminated UTF-16 strings come first, then four 32-bit
    /// integers whose offsets depend on both string lengths.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmProcessCreateArgsTraceData : TraceEvent
    {
        /// <summary>
        /// The first string begins at the start of the payload.
        /// </summary>
        public string BasePath { get { return GetUnicodeStringAt(0); } }
        /// <summary>
        /// The second string starts where the first one's terminator ends.
        /// </summary>
        public string CommandLine { get { return GetUnicodeStringAt(SkipUnicodeString(0)); } }
        /// <summary>
        /// Skips both strings to find the first integer. For BasePath "ab" (6 bytes with null) and
        /// CommandLine "x" (4 bytes), SkipUnicodeString(0) is 6 and the nested call gives 10, so
        /// PID is read at 10.
        /// </summary>
        public Int32 PID { get { return GetInt32At(SkipUnicodeString(SkipUnicodeString(0))); } }
        /// <summary>
        /// The same two-string skip plus 4. In the example above, ParentPID is at 14.
        /// </summary>
        public Int32 ParentPID { get { return GetInt32At(SkipUnicodeString(SkipUnicodeString(0)) + 4); } }
        /// <summary>
        /// Plus 8 past the strings; in the example, Flags is at 18.
        /// </summary>
        public Int32 Flags { get { return GetInt32At(SkipUnicodeString(SkipUnicodeString(0)) + 8); } }
        /// <summary>
        /// Plus 12 past the strings; in the example, IntegrityLevel is at 22 to 25. Each of these
        /// four properties rescans both strings on every access.
        /// </summary>
        public Int32 IntegrityLevel { get { return GetInt32At(SkipUnicodeString(SkipUnicodeString(0)) + 12); } }
        /// <summary>
        /// Writes all six fields in payload order, which means scanning the two strings once for
        /// each integer attribute.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "BasePath", BasePath);
            XmlAttrib(sb, "CommandLine", CommandLine);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "ParentPID", ParentPID);
            XmlAttrib(sb, "Flags", Flags);
            XmlAttrib(sb, "IntegrityLevel", IntegrityLevel);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-10 handler and forwards the identity values to the base class.
        /// </summary>
        internal BehaviorMonitoringBmProcessCreateArgsTraceData(Action<BehaviorMonitoringBmProcessCreateArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Passes the current record to the handler.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// No check that the four integers fit after the strings.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The setter accepts only event-10 handler delegates.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmProcessCreateArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // The six names follow payload order, and index n here matches case n in
                // PayloadValue.
                if (payloadNames == null)
                    payloadNames = new string[] { "BasePath", "CommandLine", "PID", "ParentPID", "Flags", "IntegrityLevel" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Indexes 2 to 5 each re-skip both strings before reading their integer.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return BasePath;
                case 1:
                    return CommandLine;
                case 2:
                    return PID;
                case 3:
                    return ParentPID;
                case 4:
                    return Flags;
                case 5:
                    return IntegrityLevel;
                default:
                    // Indexes outside 0 to 5 assert in debug builds and return null in release
                    // builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared for event 10.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name for event 10.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Provider GUID for event 10.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Handler storage for event 10.
        /// </summary>
        private event Action<BehaviorMonitoringBmProcessCreateArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 11: two 32-bit IDs at bytes 0 and 4, a UTF-16 path from byte 8, then a
    /// 32-bit flags value after the path's terminator.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmProcessStartArgsTraceData : TraceEvent
    {
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// Parent process ID, at bytes 4 to 7.
        /// </summary>
        public Int32 PPID { get { return GetInt32At(4); } }
        /// <summary>
        /// The path starts at byte 8, after the two fixed integers.
        /// </summary>
        public string ImagePath { get { return GetUnicodeStringAt(8); } }
        /// <summary>
        /// Read just past the path. For ImagePath "C:\x", 4 characters plus a null take 10 bytes,
        /// so Flags is at 8+10=18.
        /// </summary>
        public Int32 Flags { get { return GetInt32At(SkipUnicodeString(8)); } }
        /// <summary>
        /// Writes the four fields in payload order, then closes the element.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "PPID", PPID);
            XmlAttrib(sb, "ImagePath", ImagePath);
            XmlAttrib(sb, "Flags", Flags);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-11 handler and passes opcode 11 with the other values.
        /// </summary>
        internal BehaviorMonitoringBmProcessStartArgsTraceData(Action<BehaviorMonitoringBmProcessStartArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Delivers this reader to the handler.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Performs no validation.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The cast restricts assignment to event-11 handler delegates.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmProcessStartArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // The order PID, PPID, ImagePath, Flags matches both ToXml and the switch below.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "PPID", "ImagePath", "Flags" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Index 3 skips the path on each call before reading Flags.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return PPID;
                case 2:
                    return ImagePath;
                case 3:
                    return Flags;
                default:
                    // Indexes outside 0 to 3 assert in debug builds and return null in release
                    // builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared for event 11.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name for event 11.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Provider GUID for event 11.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Handler storage for event 11.
        /// </summary>
        private event Action<BehaviorMonitoringBmProcessStartArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 12: a 64-bit value at bytes 0 to 7, then two consecutive null-terminated
    /// UTF-16 paths. Unlike the other readers, it has no PID field.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmProcessTaintingArgsTraceData : TraceEvent
    {
        /// <summary>
        /// The first eight bytes, read as a signed 64-bit integer.
        /// </summary>
        public Int64 TaintReason { get { return GetInt64At(0); } }
        /// <summary>
        /// The first path starts at byte 8, right after the 64-bit value.
        /// </summary>
        public string ReasonImagePath { get { return GetUnicodeStringAt(8); } }
        /// <summary>
        /// The second path begins after the first one's terminator. For a 2-character
        /// ReasonImagePath (6 bytes with null), it starts at 8+6=14.
        /// </summary>
        public string ProcessImagePath { get { return GetUnicodeStringAt(SkipUnicodeString(8)); } }
        /// <summary>
        /// TaintReason is written first, then the two paths in payload order.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "TaintReason", TaintReason);
            XmlAttrib(sb, "ReasonImagePath", ReasonImagePath);
            XmlAttrib(sb, "ProcessImagePath", ProcessImagePath);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-12 handler and forwards the identity values to the base class.
        /// </summary>
        internal BehaviorMonitoringBmProcessTaintingArgsTraceData(Action<BehaviorMonitoringBmProcessTaintingArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Hands the current record to the handler.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// No length or terminator checks run here.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The setter accepts only event-12 handler delegates.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmProcessTaintingArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // Index 0 is TaintReason, 1 is ReasonImagePath and 2 is ProcessImagePath.
                if (payloadNames == null)
                    payloadNames = new string[] { "TaintReason", "ReasonImagePath", "ProcessImagePath" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Index 0 returns a boxed long; the other two indexes return strings.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return TaintReason;
                case 1:
                    return ReasonImagePath;
                case 2:
                    return ProcessImagePath;
                default:
                    // Indexes outside 0 to 2 assert in debug builds and return null in release
                    // builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared for event 12.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name for event 12.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Provider GUID for event 12.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Handler storage for event 12.
        /// </summary>
        private event Action<BehaviorMonitoringBmProcessTaintingArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 13: a PID at byte 0 and a key path string from byte 4 to its terminator.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmRegistryKeyCreateArgsTraceData : TraceEvent
    {
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// The path is the last field, so its length shifts no other offset.
        /// </summary>
        public string KeyPath { get { return GetUnicodeStringAt(4); } }
        /// <summary>
        /// Writes PID and KeyPath, then closes the element as self-closing.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "KeyPath", KeyPath);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-13 handler and forwards the identity values to the base class.
        /// </summary>
        internal BehaviorMonitoringBmRegistryKeyCreateArgsTraceData(Action<BehaviorMonitoringBmRegistryKeyCreateArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Invokes the handler with this reader.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// Empty, so the payload is not checked before reading.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The typed cast limits the handler to the event-13 delegate type.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmRegistryKeyCreateArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // Index 0 is PID and index 1 is KeyPath.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "KeyPath" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Returns the PID for 0 and the key path for 1.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return KeyPath;
                default:
                    // Other indexes assert in debug builds and return null in release builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared for event 13.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name for event 13.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Provider GUID for event 13.
        /// </summary>
        public static new Guid GetProviderGuid()
        {

            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");

        }

        #endregion

        /// <summary>
        /// Handler storage for event 13.
        /// </summary>
        private event Action<BehaviorMonitoringBmRegistryKeyCreateArgsTraceData> Action;
        #endregion
    }
    /// <summary>
    /// Reader for event 14: a PID at byte 0, then a key path and a value name as consecutive
    /// null-terminated UTF-16 strings.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class BehaviorMonitoringBmRegistryValueSetArgsTraceData : TraceEvent
    {
        public Int32 PID { get { return GetInt32At(0); } }
        /// <summary>
        /// The key path starts at byte 4.
        /// </summary>
        public string KeyPath { get { return GetUnicodeStringAt(4); } }
        /// <summary>
        /// The value name starts past the key path's terminator. For KeyPath "K\V", 3 characters
        /// plus a null take 8 bytes, so ValueName begins at 4+8=12.
        /// </summary>
        public string ValueName { get { return GetUnicodeStringAt(SkipUnicodeString(4)); } }
        /// <summary>
        /// Emits the three fields in payload order; reading ValueName repeats the key-path skip.
        /// </summary>
        public override StringBuilder ToXml(StringBuilder sb)
        {
            Prefix(sb);
            XmlAttrib(sb, "PID", PID);
            XmlAttrib(sb, "KeyPath", KeyPath);
            XmlAttrib(sb, "ValueName", ValueName);
            sb.Append("/>");
            return sb;
        }

        #region Private
        /// <summary>
        /// Stores the event-14 handler and forwards the identity values to the base class.
        /// </summary>
        internal BehaviorMonitoringBmRegistryValueSetArgsTraceData(Action<BehaviorMonitoringBmRegistryValueSetArgsTraceData> action, int eventID, int task, string taskName, Guid taskGuid, int opcode, string opcodeName, Guid providerGuid, string providerName) :
            base(eventID, task, taskName, taskGuid, opcode, opcodeName, providerGuid, providerName)
        {
            this.Action = action;
        }
        /// <summary>
        /// Delivers the current record to the handler.
        /// </summary>
        protected internal override void Dispatch()
        {
            Action(this);
        }
        /// <summary>
        /// No validation of the two strings is performed.
        /// </summary>
        protected internal override void Validate()
        {
        }
        /// <summary>
        /// The setter accepts only event-14 handler delegates.
        /// </summary>
        protected internal override Delegate Target
        {
            get { return Action; }
            set { Action = (Action<BehaviorMonitoringBmRegistryValueSetArgsTraceData>)value; }
        }
        public override string[] PayloadNames
        {
            get
            {
                // Index 0 is PID, 1 is KeyPath and 2 is ValueName.
                if (payloadNames == null)
                    payloadNames = new string[] { "PID", "KeyPath", "ValueName" };

                return payloadNames;
            }
        }

        /// <summary>
        /// Index 2 skips the key path on every call before decoding the value name.
        /// </summary>
        public override object PayloadValue(int index)
        {
            switch (index)
            {
                case 0:
                    return PID;
                case 1:
                    return KeyPath;
                case 2:
                    return ValueName;
                default:
                    // Indexes outside 0 to 2 assert in debug builds and return null in release
                    // builds.
                    Debug.Assert(false, "Bad field index");
                    return null;
            }
        }

        #region Keywords / Tasks / Opcodes
        /// <summary>
        /// No keyword bits are declared for event 14.
        /// </summary>
        public static ulong GetKeywords()
        {
            return 0;

        }

        /// <summary>
        /// Provider name for event 14, the same as every other reader.
        /// </summary>
        public static new string GetProviderName()
        {

            return "Microsoft-Antimalware-Engine";

        }

        /// <summary>
        /// Provider GUID for event 14, matching the value every other reader returns.
        /// </summary>
        public static new Guid GetProviderGuid()
        {
            return new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");
        }

        #endregion

        /// <summary>
        /// Handler storage for event 14. It is set by the constructor, replaced through Target and
        /// invoked by Dispatch.
        /// </summary>
        private event Action<BehaviorMonitoringBmRegistryValueSetArgsTraceData> Action;
        #endregion
    }
    #endregion
}
