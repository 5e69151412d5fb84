/*
 * Exercises SerialPortOperator on the two ends of a SocatPair at 115200 baud. It covers sending
 * bytes, text and spans, partial receives, clearing unread input, reopening after Disconnect and
 * refusing all use after Dispose. The constructor gives each test a freshly connected pair of
 * operators, and Dispose closes both operators before the pair.
 */
using SerialPorts;
using System.Text;
using Xunit;

namespace Tests.SerialPorts
{
    public class SerialPortOperatorTests : IDisposable
    {
        private readonly SocatPair _pair = new();
        private readonly SerialPortOperator _one;
        private readonly SerialPortOperator _other;

        public SerialPortOperatorTests()
        {
            _one = new SerialPortOperator(_pair.End1, 115200);
            _other = new SerialPortOperator(_pair.End2, 115200);
            Assert.True(_one.Connect());
            Assert.True(_other.Connect());
        }

        public void Dispose()
        {
            _one.Dispose();
            _other.Dispose();
            _pair.Dispose();
        }

        [Fact]
        public void BytesTextAndSpanSentOnOneEndArriveOnTheOther()
        {
            Assert.True(_one.Send(new byte[] { 1, 2, 3 }));
            // TryReceive returns a success flag and the bytes read; Item2 holds the bytes.
            Assert.Equal(new byte[] { 1, 2, 3 }, _other.TryReceive(3).Item2);

            Assert.True(_one.Send("hello"));
            // The text arrives as its five ASCII bytes.
            Assert.Equal("hello", Encoding.ASCII.GetString(_other.TryReceive(5).Item2));

            Assert.True(_other.Send(new ReadOnlySpan<byte>([9, 8])));
            var (ok, bytes) = _one.TryReceive(2);
            Assert.True(ok);
            Assert.Equal(new byte[] { 9, 8 }, bytes);
        }

        [Fact]
        public void TryReceiveGivesFalseAndThePartialBytesWhenTooFewCome()
        {
            _one.Send(new byte[] { 7, 7 });
            // Only two of the five bytes come within 300 ms, so the flag is false, but the two
            // bytes are still returned.
            var (ok, bytes) = _other.TryReceive(5, 300);
            Assert.False(ok);
            Assert.Equal(new byte[] { 7, 7 }, bytes);
        }

        [Fact]
        public void ClearReadBufferDropsUnreadInput()
        {
            _one.Send(new byte[] { 1, 2 });
            // The pause lets the first bytes reach the other end's input before it is cleared, so
            // the clear has something to drop.
            Thread.Sleep(100);
            _other.ClearReadBuffer();
            _one.Send(new byte[] { 3 });
            Assert.Equal(new byte[] { 3 }, _other.TryReceive(1).Item2);
        }

        [Fact]
        public void SendAndTryReceiveReopenThePortAfterDisconnect()
        {
            _other.Disconnect();
            Assert.False(_other.IsConnected);
            // Send reopens a disconnected port by itself and succeeds.
            Assert.True(_other.Send(new byte[] { 5 }));
            Assert.Equal(new byte[] { 5 }, _one.TryReceive(1).Item2);

            _other.Disconnect();
            // TryReceive also reopens the port, even though this read finds nothing and returns
            // false.
            Assert.False(_other.TryReceive(1, 100).Item1);
            Assert.True(_other.IsConnected);
            _one.Send(new byte[] { 4 });
            Assert.Equal(new byte[] { 4 }, _other.TryReceive(1).Item2);
        }

        [Fact]
        public void NothingReopensThePortAfterDispose()
        {
            // After Dispose, Connect, both Send overloads and TryReceive fail instead of reopening
            // the port.
            _other.Dispose();
            Assert.False(_other.Connect());
            Assert.False(_other.Send(new byte[] { 1 }));
            Assert.False(_other.Send("a"));
            Assert.False(_other.TryReceive(1, 100).Item1);
            Assert.False(_other.IsConnected);
        }

        [Fact]
        public void ConnectToAPortThatDoesNotExistFails()
        {
            // A device path with no port behind it makes Connect return false rather than throw.
            using var missing = new SerialPortOperator("/dev/no-such-port");
            Assert.False(missing.Connect());
            Assert.False(missing.IsConnected);
        }
    }
}
