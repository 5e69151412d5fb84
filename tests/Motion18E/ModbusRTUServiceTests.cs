/*
 * Runs ModbusRTUService against a Drive served on the other end of a SocatPair, covering register
 * write and read-back, the identification request and the error codes the service raises. The
 * first class sets up its own pair, drive and service for each test. Its constructor starts the
 * drive's serve loop before connecting, and Dispose cancels that loop and waits for it before
 * freeing the drive, the service and the pair. The second class answers requests by hand with raw
 * bytes.
 */
using DriveStandIn;
using Motion18E.Services;
using SerialPorts;
using System.Collections.ObjectModel;
using Xunit;

namespace Tests.Motion18E
{
    public class ModbusRTUServiceTests : IDisposable
    {
        /// <summary>
        /// The drive listens only on this address; the silence case asks address 7 and gets no
        /// reply.
        /// </summary>
        private const byte Address = 248;
        // generous, for a loaded machine
        internal const int Timeout = 5000;
        private readonly SocatPair _pair = new();
        private readonly CancellationTokenSource _stop = new();
        private readonly Drive _drive;
        private readonly Task _serving;
        private readonly ModbusRTUService _modbus;

        public ModbusRTUServiceTests()
        {
            _drive = new Drive(_pair.End2, Address);
            // LongRunning gives the blocking serve loop its own thread instead of holding a pool
            // thread.
            _serving = Task.Factory.StartNew(() => _drive.Serve(_stop.Token), TaskCreationOptions.LongRunning);
            _modbus = new ModbusRTUService(new SerialPortOperator(_pair.End1));
            Assert.True(_modbus.Connect());
        }

        public void Dispose()
        {
            _stop.Cancel();
            // The loop must stop before the drive and the pair it reads from are disposed.
            _serving.Wait();
            _drive.Dispose();
            _modbus.Dispose();
            _pair.Dispose();
        }

        [Fact]
        public void RegistersWrittenAreReadBack()
        {
            // The four bytes fill two 16-bit registers high byte first, 0x001E and 0xFFFE, which
            // read back as signed 30 and -2.
            _modbus.WriteHoldingRegister(Address, 0x603E, new ReadOnlyCollection<byte>([0x00, 0x1E, 0xFF, 0xFE]), Timeout);
            Assert.Equal(new short[] { 0x1E, -2 }, _modbus.ReadHoldingRegister(Address, 0x603E, 2, Timeout));
        }

        [Fact]
        public void IdentificationLandsInProductIdentification()
        {
            var identification = _modbus.EncapsulatedInterface<ApplicationFlashService.ProductIdentification>(Address, 0x01, Timeout);
            Assert.Equal(3, identification.NumberOfObjects);
            // The object arrays are fixed width, so trailing whitespace padding is trimmed before
            // comparing.
            Assert.Equal("Drive stand-in", new string(identification.Object0).TrimEnd());
            Assert.Equal("V02.21", new string(identification.Object2).TrimEnd());
        }

        [Fact]
        public void SilenceExceptionReplyAndFailedSendRaiseTheirCodes()
        {
            // Nobody answers address 7, so the short 300 ms wait ends in ReadTimeout.
            Assert.Equal(ModbusErrorCode.ReadTimeout,
                Assert.Throws<ModbusRTUException>(() => _modbus.ReadHoldingRegister(7, 0, 1, 300)).ModbusErrorCode);
            // Register 0xFFFF draws an exception reply from the drive, and the service reports it
            // as UnknowError.
            Assert.Equal(ModbusErrorCode.UnknowError,
                Assert.Throws<ModbusRTUException>(() => _modbus.ReadHoldingRegister(Address, 0xFFFF, 2, Timeout)).ModbusErrorCode);
            // Once the service is disposed the request cannot go out, and the call with the
            // default timeout gives WriteTimeout.
            _modbus.Dispose();
            Assert.Equal(ModbusErrorCode.WriteTimeout,
                Assert.Throws<ModbusRTUException>(() => _modbus.ReadHoldingRegister(Address, 0, 1)).ModbusErrorCode);
        }
    }

    public class ModbusRTUReplyTests
    {
        private const int Timeout = ModbusRTUServiceTests.Timeout;

        /// <summary>
        /// The reply carries two zero bytes where the CRC goes. From 248 it fails the CRC check,
        /// and from 7 the address mismatch is reported instead.
        /// </summary>
        [Theory]
        [InlineData(248, ModbusErrorCode.InvalidCRC)]
        [InlineData(7, ModbusErrorCode.InvalidDeviceAddress)]
        public async Task ADamagedOrForeignReplyRaisesItsCode(byte from, ModbusErrorCode expected)
        {
            using var pair = new SocatPair();
            using var modbus = new ModbusRTUService(new SerialPortOperator(pair.End1));
            using var device = new SerialPortOperator(pair.End2);
            Assert.True(modbus.Connect() && device.Connect());
            // The read blocks until a reply or a timeout, so it runs on its own thread while the
            // test plays the device.
            var read = Task.Factory.StartNew(() => modbus.ReadHoldingRegister(248, 0, 1, Timeout), TaskCreationOptions.LongRunning);
            // Waits until the full 8-byte request has arrived, so the reply goes out only after
            // the request was sent.
            Assert.True(device.TryReceive(8, Timeout).Item1);
            device.Send(new byte[] { from, 0x03, 0x02, 0x00, 0x01, 0x00, 0x00 });
            Assert.Equal(expected, (await Assert.ThrowsAsync<ModbusRTUException>(() => read)).ModbusErrorCode);
        }
    }
}
