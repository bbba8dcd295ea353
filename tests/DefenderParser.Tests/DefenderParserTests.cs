/*
 * Exercises DefenderParser through a TraceEventSource, event by event. Each reader test subscribes
 * one handler and dispatches a hand-built payload under the provider GUID with an event ID from 1
 * to 14. It then checks the typed getters, the ToXml output, and the PayloadNames and PayloadValue
 * pairs through Check. The routing tests check that only the matching GUID and ID reach a handler
 * and that handlers can be added and removed one at a time. The error test checks that reading
 * past a short payload throws. Payload builds the byte layouts the readers decode.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;
using Microsoft.Diagnostics.Tracing;
using Microsoft.Diagnostics.Tracing.Parsers.MicrosoftAntimalwareEngine;
using Xunit;

namespace DefenderParserTests
{
    public class DefenderParserTests
    {
        /// <summary>
        /// Every dispatch uses this GUID, because the source looks readers up by the pair of
        /// provider GUID and event ID.
        /// </summary>
        private static readonly Guid Provider = new Guid("0a002690-3839-4e3a-b3b6-96d8df868d99");
        private readonly TraceEventSource source = new TraceEventSource();
        private readonly DefenderParser parser;

        public DefenderParserTests()
        {
            // xUnit creates a new instance for each test, so every test starts with a source and
            // parser that have no handlers.
            parser = new DefenderParser(source);
        }

        #region Readers
        [Fact]
        public void DriverLoad()
        {
            BehaviorMonitoringBmDriverLoadArgsTraceData e = null;
            // The handler keeps the reader object itself. Its getters decode the payload stored
            // for the last dispatch, so they can still be read after Dispatch returns.
            parser.BehaviorMonitoringBmDriverLoad += d => e = d;
            source.Dispatch(Provider, 1, Payload(7, @"C:\d.sys"));
            Assert.Equal((7, @"C:\d.sys"), (e.PID, e.ImagePath));
            Check(e, "BmDriverLoad", " PID=\"7\" ImagePath=\"C:\\d.sys\"", "PID", 7, "ImagePath", @"C:\d.sys");
        }

        [Fact]
        public void Etw()
        {
            BehaviorMonitoringBmEtwArgsTraceData e = null;
            parser.BehaviorMonitoringBmEtw += d => e = d;
            // The payload is 14 bytes: a 4-byte PID, then "ab" plus its terminator in 6 bytes,
            // then the 4-byte EventId at offset 10. The getter is PayloadChannel, but the payload
            // name and the XML attribute are "Channel".
            source.Dispatch(Provider, 2, Payload(4, "ab", 12));
            Assert.Equal((4, "ab", 12), (e.PID, e.PayloadChannel, e.EventId));
            Check(e, "BmEtw", " PID=\"4\" Channel=\"ab\" EventId=\"12\"", "PID", 4, "Channel", "ab", "EventId", 12);
        }

        [Fact]
        public void FileCreate()
        {
            BehaviorMonitoringBmFileCreateArgsTraceData e = null;
            parser.BehaviorMonitoringBmFileCreate += d => e = d;
            source.Dispatch(Provider, 3, Payload(8, @"C:\f.txt"));
            Assert.Equal((8, @"C:\f.txt"), (e.PID, e.FileName));
            Check(e, "BmFileCreate", " PID=\"8\" FileName=\"C:\\f.txt\"", "PID", 8, "FileName", @"C:\f.txt");
        }

        [Fact]
        public void FileHardLink()
        {
            BehaviorMonitoringBmFileHardLinkArgsTraceData e = null;
            parser.BehaviorMonitoringBmFileHardLink += d => e = d;
            // The second string starts after the first one's terminator: the PID takes 4 bytes and
            // "C:\a" with its null takes 10, so FileHardLinkName begins at offset 14.
            source.Dispatch(Provider, 4, Payload(9, @"C:\a", @"C:\link"));
            Assert.Equal((9, @"C:\a", @"C:\link"), (e.PID, e.FileName, e.FileHardLinkName));
            Check(e, "BmFileHardLink", " PID=\"9\" FileName=\"C:\\a\" FileHardLinkName=\"C:\\link\"",
                "PID", 9, "FileName", @"C:\a", "FileHardLinkName", @"C:\link");
        }

        [Fact]
        public void FileRename()
        {
            BehaviorMonitoringBmFileRenameArgsTraceData e = null;
            parser.BehaviorMonitoringBmFileRename += d => e = d;
            // The new name comes before the old one in the payload, and the XML attributes keep
            // that order.
            source.Dispatch(Provider, 5, Payload(10, @"C:\new.txt", @"C:\o"));
            Assert.Equal((10, @"C:\new.txt", @"C:\o"), (e.PID, e.FileName, e.OldFileName));
            Check(e, "BmFileRename", " PID=\"10\" FileName=\"C:\\new.txt\" OldFileName=\"C:\\o\"",
                "PID", 10, "FileName", @"C:\new.txt", "OldFileName", @"C:\o");
        }

        [Fact]
        public void FolderCreate()
        {
            BehaviorMonitoringBmFolderCreateArgsTraceData e = null;
            parser.BehaviorMonitoringBmFolderCreate += d => e = d;
            source.Dispatch(Provider, 6, Payload(11, @"C:\dir"));
            Assert.Equal((11, @"C:\dir"), (e.PID, e.FolderName));
            Check(e, "BmFolderCreate", " PID=\"11\" FolderName=\"C:\\dir\"", "PID", 11, "FolderName", @"C:\dir");
        }

        [Fact]
        public void NetworkConnect()
        {
            BehaviorMonitoringBmNetworkConnectArgsTraceData e = null;
            parser.BehaviorMonitoringBmNetworkConnect += d => e = d;
            // The trailing 99 adds four bytes that nothing exposes. Only PID appears in the names,
            // the values and the XML.
            source.Dispatch(Provider, 7, Payload(12, 99));
            Assert.Equal(12, e.PID);
            Check(e, "BmNetworkConnect", " PID=\"12\"", "PID", 12);
        }

        [Fact]
        public void NetworkDetection()
        {
            BehaviorMonitoringBmNetworkDetectionArgsTraceData e = null;
            parser.BehaviorMonitoringBmNetworkDetection += d => e = d;
            // 0x100000002 fills both halves of the 8-byte field. Reading only its low 4 bytes
            // would give 2, whereas the full value prints as 4294967298.
            source.Dispatch(Provider, 8, Payload(13, 0x100000002L));
            Assert.Equal((13, 0x100000002L), (e.PID, e.DetectionId));
            Check(e, "BmNetworkDetection", " PID=\"13\" DetectionId=\"4294967298\"", "PID", 13, "DetectionId", 0x100000002L);
        }

        [Fact]
        public void OpenProcess()
        {
            BehaviorMonitoringBmOpenProcessArgsTraceData e = null;
            parser.BehaviorMonitoringBmOpenProcess += d => e = d;
            // The unchecked cast turns 0x801F0FFF (2149519359) into 2149519359 − 4294967296 =
            // −2145447937. WasHardened is written as the Int32 2 and must read back as true, which
            // prints as "True".
            source.Dispatch(Provider, 9, Payload(14, 15, unchecked((int)0x801F0FFF), 2));
            Assert.Equal((14, 15, -2145447937, true), (e.PID, e.TargetPID, e.AccessMask, e.WasHardened));
            Check(e, "BmOpenProcess", " PID=\"14\" TargetPID=\"15\" AccessMask=\"-2145447937\" WasHardened=\"True\"",
                "PID", 14, "TargetPID", 15, "AccessMask", -2145447937, "WasHardened", true);
        }

        [Fact]
        public void ProcessCreate()
        {
            BehaviorMonitoringBmProcessCreateArgsTraceData e = null;
            parser.BehaviorMonitoringBmProcessCreate += d => e = d;
            // The two strings come first, so the integer offsets depend on their lengths: "C:\a"
            // takes 10 bytes and "abc" takes 8, which puts PID at offset 18.
            source.Dispatch(Provider, 10, Payload(@"C:\a", "abc", 20, 21, 22, 23));
            Assert.Equal((@"C:\a", "abc", 20, 21, 22, 23), (e.BasePath, e.CommandLine, e.PID, e.ParentPID, e.Flags, e.IntegrityLevel));
            Check(e, "BmProcessCreate", " BasePath=\"C:\\a\" CommandLine=\"abc\" PID=\"20\" ParentPID=\"21\" Flags=\"22\" IntegrityLevel=\"23\"",
                "BasePath", @"C:\a", "CommandLine", "abc", "PID", 20, "ParentPID", 21, "Flags", 22, "IntegrityLevel", 23);
        }

        [Fact]
        public void ProcessStart()
        {
            BehaviorMonitoringBmProcessStartArgsTraceData e = null;
            parser.BehaviorMonitoringBmProcessStart += d => e = d;
            // Flags follows the string: 8 bytes of IDs plus 12 bytes for "x.exe" and its
            // terminator put it at offset 20.
            source.Dispatch(Provider, 11, Payload(30, 31, "x.exe", 5));
            Assert.Equal((30, 31, "x.exe", 5), (e.PID, e.PPID, e.ImagePath, e.Flags));
            Check(e, "BmProcessStart", " PID=\"30\" PPID=\"31\" ImagePath=\"x.exe\" Flags=\"5\"",
                "PID", 30, "PPID", 31, "ImagePath", "x.exe", "Flags", 5);
        }

        [Fact]
        public void ProcessTainting()
        {
            BehaviorMonitoringBmProcessTaintingArgsTraceData e = null;
            parser.BehaviorMonitoringBmProcessTainting += d => e = d;
            // TaintReason is written as an Int64 and takes 8 bytes. The empty string is just its
            // 2-byte terminator, so ProcessImagePath starts at offset 10, and the XML shows an
            // empty attribute.
            source.Dispatch(Provider, 12, Payload(3L, "", @"C:\p.exe"));
            Assert.Equal((3L, "", @"C:\p.exe"), (e.TaintReason, e.ReasonImagePath, e.ProcessImagePath));
            Check(e, "BmProcessTainting", " TaintReason=\"3\" ReasonImagePath=\"\" ProcessImagePath=\"C:\\p.exe\"",
                "TaintReason", 3L, "ReasonImagePath", "", "ProcessImagePath", @"C:\p.exe");
        }

        [Fact]
        public void RegistryKeyCreate()
        {
            BehaviorMonitoringBmRegistryKeyCreateArgsTraceData e = null;
            parser.BehaviorMonitoringBmRegistryKeyCreate += d => e = d;
            source.Dispatch(Provider, 13, Payload(40, @"HKLM\K"));
            Assert.Equal((40, @"HKLM\K"), (e.PID, e.KeyPath));
            Check(e, "BmRegistryKeyCreate", " PID=\"40\" KeyPath=\"HKLM\\K\"", "PID", 40, "KeyPath", @"HKLM\K");
        }

        [Fact]
        public void RegistryValueSet()
        {
            BehaviorMonitoringBmRegistryValueSetArgsTraceData e = null;
            parser.BehaviorMonitoringBmRegistryValueSet += d => e = d;
            // The value name holds every character the XML writer escapes. The attribute shows
            // &lt;, &amp;, &quot; and &gt;, while the getter and PayloadValue return the raw text.
            source.Dispatch(Provider, 14, Payload(41, @"HKCU\Run", "<a&\"b\">"));
            Assert.Equal((41, @"HKCU\Run", "<a&\"b\">"), (e.PID, e.KeyPath, e.ValueName));
            Check(e, "BmRegistryValueSet", " PID=\"41\" KeyPath=\"HKCU\\Run\" ValueName=\"&lt;a&amp;&quot;b&quot;&gt;\"",
                "PID", 41, "KeyPath", @"HKCU\Run", "ValueName", "<a&\"b\">");
        }
        #endregion

        #region Routing and errors
        [Fact]
        public void OtherProviderAndUnsubscribedIdAreNotDelivered()
        {
            int calls = 0;
            parser.BehaviorMonitoringBmDriverLoad += d => calls++;
            // An unknown GUID with ID 1 and the right GUID with ID 2, which has no handler, are
            // both dropped. Only the exact pair reaches the counter.
            source.Dispatch(Guid.NewGuid(), 1, Payload(7, "a"));
            source.Dispatch(Provider, 2, Payload(7, "a", 1));
            Assert.Equal(0, calls);
            source.Dispatch(Provider, 1, Payload(7, "a"));
            Assert.Equal(1, calls);
        }

        [Fact]
        public void BothHandlersRunUntilRemoved()
        {
            int first = 0, second = 0;
            Action<BehaviorMonitoringBmDriverLoadArgsTraceData> one = d => first++, two = d => second++;
            parser.BehaviorMonitoringBmDriverLoad += one;
            parser.BehaviorMonitoringBmDriverLoad += two;
            // Both handlers run on the first dispatch, only the second runs after one is removed,
            // and neither runs after both are removed, which gives the counts (1, 2).
            source.Dispatch(Provider, 1, Payload(7, "a"));
            parser.BehaviorMonitoringBmDriverLoad -= one;
            source.Dispatch(Provider, 1, Payload(7, "a"));
            parser.BehaviorMonitoringBmDriverLoad -= two;
            source.Dispatch(Provider, 1, Payload(7, "a"));
            Assert.Equal((1, 2), (first, second));
        }

        [Fact]
        public void ReadPastShortPayloadThrows()
        {
            // These handlers exist only to force the getters to read, because the exception comes
            // from decoding the payload.
            parser.BehaviorMonitoringBmNetworkDetection += d => _ = d.DetectionId;
            parser.BehaviorMonitoringBmDriverLoad += d => _ = d.ImagePath;
            // The 8-byte payload leaves 4 bytes after PID, but DetectionId reads 8 bytes at offset
            // 4, so the little-endian read throws and the exception leaves Dispatch.
            Assert.Throws<ArgumentOutOfRangeException>(() => source.Dispatch(Provider, 8, Payload(13, 1)));
            byte[] unterminated = Payload(7, "ab");
            // Slicing off the final two bytes removes the terminator. The scan for the null then
            // reaches offset 8, where the span is empty, and the 2-byte read throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => source.Dispatch(Provider, 1, unterminated[..^2]));
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Writes Int32 and Int64 little-endian, and strings as null-terminated UTF-16.
        /// </summary>
        private static byte[] Payload(params object[] fields)
        {
            var bytes = new List<byte>();
            foreach (object field in fields)
            {
                // The buffer is sized for a long (8 bytes) or an int (4 bytes). A string replaces
                // this buffer in the else branch.
                byte[] encoded = new byte[field is long ? 8 : 4];
                if (field is int i)
                    BinaryPrimitives.WriteInt32LittleEndian(encoded, i);
                else if (field is long l)
                    BinaryPrimitives.WriteInt64LittleEndian(encoded, l);
                else
                    encoded = Encoding.Unicode.GetBytes((string)field + "\0");
                bytes.AddRange(encoded);
            }
            return bytes.ToArray();
        }

        private static void Check(TraceEvent e, string opcodeName, string attributes, params object[] pairs)
        {
            // The expected text is the common prefix (EventName "BehaviorMonitoring/" plus the
            // opcode name, and ProviderName), then the event's own attributes, then a self-closing
            // "/>".
            Assert.Equal("<Event EventName=\"BehaviorMonitoring/" + opcodeName + "\" ProviderName=\"Microsoft-Antimalware-Engine\"" + attributes + "/>",
                e.ToXml(new StringBuilder()).ToString());
            // The pairs alternate name and value, so half their count must equal the number of
            // payload names.
            Assert.Equal(pairs.Length / 2, e.PayloadNames.Length);
            for (int index = 0; index < e.PayloadNames.Length; index++)
            {
                Assert.Equal(pairs[2 * index], e.PayloadNames[index]);
                // The comparison is on boxed objects, so the value's type must match as well. A
                // long 3L is not equal to an int 3, which pins each getter's type.
                Assert.Equal(pairs[2 * index + 1], e.PayloadValue(index));
            }
        }
        #endregion
    }
}
