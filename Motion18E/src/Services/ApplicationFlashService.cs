/*
 * Gathers what an application-flashing exchange over a serial port operator needs: the bootstrap
 * request, erase command and erase-success texts, a header byte, an end-of-data flag, the one-byte
 * response codes, and types for firmware versions, a flash file's contents and a product
 * identification record. The service owns the port operator handed to its constructor and disposes
 * it along with itself. One operator must therefore not also be given to a second owner that
 * disposes it.
 */
using LogView.Logger;
using SerialPorts;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Motion18E.Services
{
    internal class ApplicationFlashService : IDisposable
    {
        private readonly ISerialPortOperator _communication;
        private static readonly string ConnectionRequestText = "****Enter bootstrap****";
        private static readonly string EraseCommandText = "$$$ERASE$$ApplicationSEC$$$";
        private static readonly string EraseSuccessText = "$$$SUCCESS ERASE$$";
        private static readonly byte Header = 0x48;
        private static readonly byte FlashDataTransmissionEndFlag = 0x00;
        private static readonly ICommonLogger _logger = LoggerFactory.Create(nameof(ApplicationFlashService));
        /// <summary>
        /// Backed by byte so a raw reply byte casts straight to it; a byte outside the four listed
        /// values still casts and then matches no named member.
        /// </summary>
        private enum ResponseCode : byte
        {
            Success = 0x00,
            DataError = 0xFF,
            CommunicationError = 0xFE,
            FlashError = 0xFD
        };
        private bool disposedValue;

        public ApplicationFlashService(ISerialPortOperator communication)
        {
            _communication = communication;
        }

        /// <summary>
        /// The disposedValue guard makes a second Dispose do nothing, and the operator is released
        /// only on the disposing path, never when called with false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _communication.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Two packed 32-bit words; this type does not unpack them, so their bit layout is defined
        /// by whatever code fills them.
        /// </summary>
        public struct VersionNumber
        {
            private uint _semverPacked;
            private uint _timestampPacked;
        }
        public struct DeviceFirmwareInfo
        {
            private VersionNumber _version;
            private VersionNumber _bootStrapVersion;
            private DateTime _reprogramDateTime;
        }
        public class FlashFileData
        {
            private VersionNumber _version;
            private VersionNumber _bootstrapVersion;
            private DateTime _createdAtTimestamp;
            private IReadOnlyList<Block> _blocks;

            /// <summary>
            /// Data and AddressOfWord are public mutable fields, so a Block reached through the
            /// read-only _blocks list can still be changed by whoever holds it.
            /// </summary>
            public class Block
            {
                public List<byte> Data;
                public int AddressOfWord;
            }
            private const string LINE_BLOCK_HEADER = "S2";
            private const string LINE_PROGRAM_HEADER = "#PROG=";
            private const string LINE_VERSION_HEADER = "#VERS=";
            private const string LINE_DATE_HEADER = "#DATE=";
        }

        /// <summary>
        /// Marshalled in declaration order: four header bytes, then for each object an id byte, a
        /// length byte and a fixed array of 20, 16 and 14 chars. Each array always takes its full
        /// width, whatever its length byte says.
        /// </summary>
        public readonly struct ProductIdentification
        {
            public readonly byte ConformityLevel;
            public readonly byte MoreFollows;
            public readonly byte NextObjectId;
            public readonly byte NumberOfObjects;
            public readonly byte IdObject0;
            public readonly byte LengthObject0;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public readonly char[] Object0;
            public readonly byte IdObject1;
            public readonly byte LengthObject1;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public readonly char[] Object1;
            public readonly byte IdObject2;
            public readonly byte LengthObject2;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
            public readonly char[] Object2;
        }
    }
}
