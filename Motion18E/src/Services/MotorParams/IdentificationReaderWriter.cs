using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Motion18E.Services.MotorParams
{
    [StructLayout(LayoutKind.Sequential , Pack = 4)]
    internal struct Identification
    {
        public ushort DataFieldIdentification;
        public ushort DataFieldVersion;
        public ushort DataFieldSize;
        public ushort MotorTypePlateVersion;
        public ushort Reserved;
        /// <summary>
        /// Motor type
        /// 0:SLB
        /// 1:
        /// </summary>
        public ushort Motortype;
        /// <summary>
        /// Motor name ascii string
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        private readonly ushort[] _motorNameData;
        /// <summary>
        /// Motor serial number ascii string
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        private readonly ushort[] _motorSerialNumberData;
        /// <summary>
        /// this parameter value indicates each motor manufacture corresponding reference number index
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        private readonly ushort[] _motorArticleNumberData;
        /// <summary>
        /// In a motor reference list, the hardware description can have different, so assigned an index value for each motor reference
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        private readonly ushort[] _motorHWIndexData;
        /// <summary>
        /// This parameter code is valid only if the identification profile VERSION of motor is 1.3
        /// Motor file name(valid only if the motor file version >= 1.3) ascii string
        /// </summary>
        public uint MotorFileName;
        /// <summary>
        /// This parameter code is valid only if the identification profile VERSION of motor is 1.3
        /// Database version  
        /// format: BCD(file version: 3.01  --> identification version = 0x0301)
        /// Change of this parameter identification means:
        /// 1．  new motor reference added in the database
        /// 2．  existing database improved
        /// Since this change have no impact on the operation of the device, the database version change will be only indicated with software minor version by increment X.YY.
        /// </summary>
        public ushort DatabaseVersion;
        /// <summary>
        /// This parameter code is valid only if the identification profile VERSION of motor is 1.3
        /// Motor file version  
        /// Format: BCD(file version: 3.01  --> identification version = 0x0301)
        /// Change of this parameter code tells that one or several motor parameters contained in the motor file(for example nominal torque) have been improved.
        /// </summary>
        public ushort MotorfileVersion;
        /// <summary>
        /// This parameter code is valid only if the identification profile VERSION of motor is 1.3.
        /// Format: YYYYMMDD  
        /// PartList identification, shows the creation date of the motor in the database.  
        /// If no date is stored into the drive the date will be “00-00-0000”.
        /// </summary>
        public uint PartListDate;
        /// <summary>
        /// This parameter code is valid only if the identification profile VERSION of motor is 1.4.  
        /// Motor date of manufacturing
        /// </summary>
        public uint DOM;

        /// <summary>
        /// The structure with the motor name and serial number words
        /// </summary>
        public Identification(Identification structure, ushort[] motorNameData, ushort[] motorSerialNumberData)
        {
            this = structure;
            _motorNameData = motorNameData;
            _motorSerialNumberData = motorSerialNumberData;
        }
    }


    internal class IdentificationReaderWriter : StructureReaderWriterBase<Identification>
    {
        private readonly uint[] _motorNameTempArray;
        private readonly uint[] _motorSNTempArray;

        private const string MotorFilename = "dwMotorfileName";
        private const string Motortype = "uiMotortype";
        private const string Motorname_ID = "tMotorname_ID";
        private const string MotorSerialNumber_ID = "tMotorSeriealNumber_ID";

        private static readonly Dictionary<string, Action<IdentificationReaderWriter, ulong>> _fieldWriteMap = new()
        {
            [MotorFilename] = static (instance, lv) => instance.Structure.MotorFileName = (uint)lv,
            [Motortype] = static (instance, lv) => instance.Structure.Motortype = (ushort)lv,
        };

        private static readonly Dictionary<string, Action<IdentificationReaderWriter, int, ulong>> _arrayWriteMap = new()
        {
            [Motorname_ID] = static (instance, index, lv) => instance._motorNameTempArray[index] = (uint)lv,
            [MotorSerialNumber_ID] = static (instance, index, lv) => instance._motorSNTempArray[index] = (uint)lv,
        };

        public IdentificationReaderWriter()
        {
            _motorNameTempArray = new uint[10];
            _motorSNTempArray = new uint[10];
        }

        public override int MemoryOffset => 0;

        public override string StructureName => nameof(Identification);

        protected override void OnWriteField(string fieldName, int? index, ulong value)
        {
            if (index is int i && _arrayWriteMap.TryGetValue(fieldName, out var writeArray))
                writeArray(this, i, value);
            else if (_fieldWriteMap.TryGetValue(fieldName, out var write))
                write(this, value);
        }

        public override void EndWrite()
        {
            Structure = new Identification(Structure, Array.ConvertAll(_motorNameTempArray, word => (ushort)word), Array.ConvertAll(_motorSNTempArray, word => (ushort)word));
            base.EndWrite();
        }
    }
}
