/*
 * Writes named fields through two parameter reader-writers, copies both into one 512-byte image
 * and checks where each value lands. Each value must sit at its struct field's marshalled offset,
 * and the winding block starts at its MemoryOffset. After EndWrite, each block's DataFieldSize
 * word also equals its struct's marshalled size.
 */
using Motion18E.Services.MotorParams;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests.Motion18E
{
    public class MotorParamsTests
    {
        [Fact]
        public void WrittenFieldsStandInTheImageAtTheirStructuresOffset()
        {
            var identification = new IdentificationReaderWriter();
            // The names written are not the struct field names read back: uiMotortype is checked
            // at Motortype, and tMotorname_ID element 1 at _motorNameData element 1.
            identification.WriteField("uiMotortype", null, 3);
            identification.WriteField("tMotorname_ID", 1, 0x4142);
            identification.EndWrite();
            var winding = new WindingDataReaderWriter();
            winding.WriteField("uiNomSpeed", null, 3000);
            winding.WriteField("auiSaturationTable", 2, 77);
            // An unknown field name does not throw, and the other fields are still written.
            winding.WriteField("uiNoSuchField", null, 1);
            winding.EndWrite();

            var image = new byte[512];
            identification.ReadRawDataTo(image);
            winding.ReadRawDataTo(image);

            // Reads a 16-bit word at the block's offset plus the field's marshalled offset plus
            // two bytes per element, so SaturationTable element 2 is four bytes past the field's
            // start.
            int Word<T>(int offset, string field, int element = 0)
                => BitConverter.ToUInt16(image, offset + (int)Marshal.OffsetOf<T>(field) + element * 2);
            Assert.Equal(3, Word<Identification>(0, "Motortype"));
            Assert.Equal(0x4142, Word<Identification>(0, "_motorNameData", 1));
            Assert.Equal(Marshal.SizeOf<Identification>(), Word<Identification>(0, "DataFieldSize"));
            Assert.Equal(3000, Word<WindingData>(winding.MemoryOffset, "NomSpeed"));
            Assert.Equal(77, Word<WindingData>(winding.MemoryOffset, "SaturationTable", 2));
            Assert.Equal(Marshal.SizeOf<WindingData>(), Word<WindingData>(winding.MemoryOffset, "DataFieldSize"));
        }
    }
}
