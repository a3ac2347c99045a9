// Stand-in for the Modbus master library (namespaces Modbus.Device and nModbusPC), which is not
// served here. Only what the program calls: the read and write functions of a master, made over
// Modbus TCP (MBAP header, transaction ids) or Modbus RTU (CRC-16) by its transport; a Modbus
// exception reply is raised as an IOException.
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;

namespace Modbus.Device
{
    public abstract class ModbusDevice : IDisposable
    {
        internal ModbusDevice(ModbusTransport transport)
        {
            Transport = transport;
        }

        public ModbusTransport Transport { get; private set; }

        public void Dispose()
        {
            Transport.Dispose();
        }
    }

    public abstract class ModbusMaster : ModbusDevice
    {
        internal ModbusMaster(ModbusTransport transport) : base(transport)
        {
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(slaveAddress, 3, startAddress, numberOfPoints);
        }

        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(slaveAddress, 4, startAddress, numberOfPoints);
        }

        public void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value)
        {
            Transport.Request(slaveAddress, Pdu(5, coilAddress, (ushort)(value ? 0xFF00 : 0)));
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            Transport.Request(slaveAddress, Pdu(6, registerAddress, value));
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] pdu = new byte[6 + data.Length * 2];
            Array.Copy(Pdu(16, startAddress, (ushort)data.Length), pdu, 5);
            pdu[5] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
                Put(pdu, 6 + i * 2, data[i]);
            Transport.Request(slaveAddress, pdu);
        }

        ushort[] ReadRegisters(byte slaveAddress, byte function, ushort startAddress, ushort numberOfPoints)
        {
            byte[] reply = Transport.Request(slaveAddress, Pdu(function, startAddress, numberOfPoints));
            if (reply.Length < 2 + numberOfPoints * 2 || reply[1] != numberOfPoints * 2)
                throw new IOException("Modbus reply too short for " + numberOfPoints + " registers");
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)(reply[2 + i * 2] << 8 | reply[3 + i * 2]);
            return registers;
        }

        static byte[] Pdu(byte function, ushort address, ushort value)
        {
            byte[] pdu = { function, 0, 0, 0, 0 };
            Put(pdu, 1, address);
            Put(pdu, 3, value);
            return pdu;
        }

        internal static void Put(byte[] buffer, int offset, ushort value)
        {
            buffer[offset] = (byte)(value >> 8);
            buffer[offset + 1] = (byte)value;
        }
    }

    public class ModbusIpMaster : ModbusMaster
    {
        ModbusIpMaster(TcpClient client) : base(new TcpTransport(client))
        {
        }

        public static ModbusIpMaster CreateIp(TcpClient tcpClient)
        {
            return new ModbusIpMaster(tcpClient);
        }

        /// <summary>Writes to unit 1, the unit a gateway answers as.</summary>
        public void WriteSingleRegister(ushort registerAddress, ushort value)
        {
            WriteSingleRegister(1, registerAddress, value);
        }
    }

    public class ModbusSerialMaster : ModbusMaster
    {
        ModbusSerialMaster(SerialPort port) : base(new RtuTransport(port))
        {
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(serialPort);
        }
    }

    /// <summary>
    /// Sends a request PDU and answers the reply PDU, trying again Retries times after a failed
    /// exchange; ReadTimeout (ms) bounds each wait for a reply.
    /// </summary>
    public abstract class ModbusTransport : IDisposable
    {
        public int Retries { get; set; } = 3;
        public int ReadTimeout { get; set; } = 1000;

        internal byte[] Request(byte slaveAddress, byte[] pdu)
        {
            for (int attempt = 0; ; attempt++)
            {
                byte[] reply;
                try
                {
                    reply = Exchange(slaveAddress, pdu);
                }
                catch (Exception) when (attempt < Retries)
                {
                    continue;
                }
                // This stub raises a Modbus exception reply as an IOException, whereas NModbus
                // throws its SlaveException.
                if (reply[0] == (pdu[0] | 0x80))
                    throw new IOException("Modbus exception " + reply[1] + " to function " + pdu[0] + " from unit " + slaveAddress);
                if (reply[0] != pdu[0])
                    throw new IOException("Modbus reply to function " + reply[0] + ", " + pdu[0] + " asked");
                return reply;
            }
        }

        internal abstract byte[] Exchange(byte slaveAddress, byte[] pdu);

        public abstract void Dispose();
    }

    class TcpTransport : ModbusTransport
    {
        TcpClient client;
        ushort transaction;

        internal TcpTransport(TcpClient client)
        {
            this.client = client;
        }

        internal override byte[] Exchange(byte slaveAddress, byte[] pdu)
        {
            NetworkStream stream = client.GetStream();
            stream.ReadTimeout = ReadTimeout;
            transaction++;
            byte[] frame = new byte[7 + pdu.Length];
            ModbusMaster.Put(frame, 0, transaction);
            ModbusMaster.Put(frame, 4, (ushort)(pdu.Length + 1));
            frame[6] = slaveAddress;
            pdu.CopyTo(frame, 7);
            stream.Write(frame, 0, frame.Length);
            while (true)
            {
                byte[] header = ReadExactly(stream, 7);
                byte[] reply = ReadExactly(stream, (header[4] << 8 | header[5]) - 1);
                if ((header[0] << 8 | header[1]) == transaction)
                    return reply;
            }
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0; done < count; )
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) throw new IOException("Modbus connection closed");
                done += n;
            }
            return buffer;
        }

        public override void Dispose()
        {
            client.Close();
        }
    }

    class RtuTransport : ModbusTransport
    {
        SerialPort port;

        internal RtuTransport(SerialPort port)
        {
            this.port = port;
        }

        internal override byte[] Exchange(byte slaveAddress, byte[] pdu)
        {
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = slaveAddress;
            pdu.CopyTo(frame, 1);
            ushort crc = Crc(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
            port.DiscardInBuffer();
            port.ReadTimeout = ReadTimeout;
            port.Write(frame, 0, frame.Length);

            byte[] head = Read(3);
            int rest = (head[1] & 0x80) != 0 ? 2 : head[1] == 3 || head[1] == 4 ? head[2] + 2 : 5;
            byte[] reply = new byte[3 + rest];
            head.CopyTo(reply, 0);
            Read(rest).CopyTo(reply, 3);
            ushort got = (ushort)(reply[reply.Length - 2] | reply[reply.Length - 1] << 8);
            if (got != Crc(reply, reply.Length - 2) || reply[0] != slaveAddress)
                throw new IOException("Modbus RTU reply with a wrong CRC or unit");
            byte[] answer = new byte[reply.Length - 3];
            Array.Copy(reply, 1, answer, 0, answer.Length);
            return answer;
        }

        byte[] Read(int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0; done < count; )
                done += port.Read(buffer, done, count - done);
            return buffer;
        }

        /// <summary>Modbus CRC-16 (polynomial 0xA001, start 0xFFFF) of the first length bytes.</summary>
        internal static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        public override void Dispose()
        {
            if (port != null && port.IsOpen) port.Close();
        }
    }
}

namespace nModbusPC
{
    // The program imports this namespace (frmMain.DeviceList.cs) but uses nothing from it; this class only
    // makes the namespace exist.
    static class Namespace
    {
    }
}
