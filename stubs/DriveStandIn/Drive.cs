// Stand-in for the 18E/18P drive, a device we cannot have here: a Modbus RTU slave on a serial port
// that holds a register image and answers FC03, FC10 and FC43/0x0E (Read Device Identification).
// Run: DriveStandIn <serial port> <device address>
using SerialPorts;
using System.Buffers.Binary;
using System.Text;

namespace DriveStandIn
{
    public sealed class Drive : IDisposable
    {
        // vendor, product code and revision, each at the length the module lays the identification out
        private static readonly (string Text, int Length)[] Identification = [("Drive stand-in", 20), ("18E stand-in", 16), ("V02.21", 14)];
        private readonly short[] _registers = new short[0x10000];
        private readonly SerialPortOperator _port;
        private readonly byte _address;

        public Drive(string portName, byte address)
        {
            _port = new SerialPortOperator(portName);
            _address = address;
            if (!_port.Connect())
                throw new IOException($"Cannot open {portName}");
        }

        public static void Main(string[] args)
        {
            using var stop = new CancellationTokenSource();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
            Console.WriteLine($"Drive stand-in at address {args[1]} on {args[0]}; Ctrl+C stops it");
            using var drive = new Drive(args[0], byte.Parse(args[1]));
            drive.Serve(stop.Token);
        }

        public void Dispose() => _port.Dispose();

        public void Serve(CancellationToken stop)
        {
            while (!stop.IsCancellationRequested)
            {
                var (any, frame) = _port.TryReceive(1, 100);
                if (!any)
                    continue;
                // a frame ends with a silence on the line
                for (var (more, rest) = _port.TryReceive(1, 20); more; (more, rest) = _port.TryReceive(1, 20))
                    frame = [.. frame, .. rest];
                if (Answer(frame) is { } reply)
                {
                    var crc = Crc16(reply);
                    _port.Send([.. reply, (byte)crc, (byte)(crc >> 8)]);
                }
            }
        }

        private byte[]? Answer(byte[] frame)
        {
            // a frame for another device or with a wrong CRC gets no answer
            if (frame.Length < 4 || frame[0] != _address || Crc16(frame.AsSpan(0, frame.Length - 2)) != BinaryPrimitives.ReadUInt16LittleEndian(frame.AsSpan(frame.Length - 2)))
                return null;
            var start = frame.Length >= 8 ? BinaryPrimitives.ReadUInt16BigEndian(frame.AsSpan(2)) : 0;
            var count = frame.Length >= 8 ? BinaryPrimitives.ReadUInt16BigEndian(frame.AsSpan(4)) : 0;
            var inImage = start + count <= _registers.Length;
            switch (frame[1])
            {
                case 0x03 when frame.Length == 8 && inImage:
                    return [_address, 0x03, (byte)(count * 2), .. _registers.AsSpan(start, count).ToArray().SelectMany(v => (byte[])[(byte)(v >> 8), (byte)v])];
                case 0x10 when frame.Length >= 9 && frame.Length == 9 + frame[6] && frame[6] == count * 2 && inImage:
                    for (var i = 0; i < count; i++)
                        _registers[start + i] = BinaryPrimitives.ReadInt16BigEndian(frame.AsSpan(7 + i * 2));
                    return frame[..6];
                case 0x2B when frame.Length == 7 && frame[2] == 0x0E && frame[3] == 0x01:
                    // basic identification, all objects in this reply
                    return [_address, 0x2B, 0x0E, 0x01, 0x01, 0x00, 0x00, (byte)Identification.Length,
                        .. Identification.SelectMany((o, id) => (byte[])[(byte)id, (byte)o.Length, .. Encoding.ASCII.GetBytes(o.Text.PadRight(o.Length))])];
                default:
                    // exception reply: illegal function, or illegal data address for a request this drive cannot serve
                    return [_address, (byte)(frame[1] | 0x80), frame[1] is 0x03 or 0x10 or 0x2B ? (byte)0x02 : (byte)0x01];
            }
        }

        private static ushort Crc16(ReadOnlySpan<byte> data)
        {
            ushort crc = 0xFFFF;
            foreach (var b in data)
            {
                crc ^= b;
                for (var i = 0; i < 8; i++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }
    }
}
