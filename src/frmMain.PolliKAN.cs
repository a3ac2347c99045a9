/*
 * Polls each gateway in listiKAN over Modbus TCP in an endless loop, one connection at a time. For
 * some gateways it writes float readings from listDevice into holding registers, and it reports
 * each gateway's status in ikanGrid through Invoke on the UI thread. The fields master_iKAN and
 * tcpClient_iKAN are reused across gateways, so WriteFloatToRegisters only works while PolliKAN
 * has a live master open. A serial helper sends one line and collects the reply for 300 ms. A
 * timer handler queues every device and starts logging once a day at the configured hour.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

namespace DL_Logger
{
    public partial class frmMain : Form 
    {
        void PolliKAN()
        {
            while (true)
            {
                // With no gateways configured, the loop sleeps 5 s and checks again instead of
                // spinning.
                if (listiKAN.Count != 0)
                {
                    {
                        for (int i = 0; i < listiKAN.Count; i++)
                        {
                            // The last gateway's connection is closed before the next one opens.
                            if (master_iKAN != null)
                                master_iKAN.Dispose();
                            if (tcpClient_iKAN != null)
                                tcpClient_iKAN.Close();
                            // Pauses 500 ms before each gateway, so one pass takes at least 0.5 s
                            // per gateway.
                            Thread.Sleep(500);

                            // Ticks is a skip countdown. For example, with Ticks set to 3 after a
                            // timeout, the next two passes decrement it to 2 and then 1 and skip
                            // the gateway, and the third pass reaches 0 and tries again.
                            if (listiKAN[i].Ticks > 0)
                                listiKAN[i].Ticks--;

                            if (listiKAN[i].Ticks == 0)
                            {
                                // Only gateways whose MAC does not contain searchStr are polled.
                                // The others just count their Ticks.
                                if (listiKAN[i].MAC.IndexOf(searchStr) == -1)
                                {
                                    try
                                    {
                                        tcpClient_iKAN = new TcpClient();
                                        // Waits at most 3 s for the asynchronous connect, then
                                        // judges success only by Connected.
                                        var result = tcpClient_iKAN.BeginConnect(listiKAN[i].IP, listiKAN[i].TCPPort, null, null);
                                        result.AsyncWaitHandle.WaitOne(3000, true);
                                        if (!tcpClient_iKAN.Connected)
                                        {
                                            // NOT connected, in time or at all
                                            tcpClient_iKAN.Close();
                                            listiKAN[i].ErrorCount++;
                                            // After 5 consecutive failed connects, the gateway is
                                            // marked as timed out and skipped for iWaitforRetry
                                            // passes. The grid is written on the UI thread.
                                            ikanGrid.Invoke((MethodInvoker)delegate
                                            {
                                            // The count is checked inside the UI delegate. Invoke
                                            // blocks until the delegate has run, so the continue
                                            // that follows sees the updated Ticks.
                                            if (listiKAN[i].ErrorCount == 5)
                                            {
                                                listiKAN[i].ErrorCount = 0;
                                                ikanGrid.Rows[listiKAN[i].StatusRowIndex].Cells[1].Value = Language.GetValue("Status", "Device Timeout");
                                                ikanGrid.Rows[listiKAN[i].StatusRowIndex].Cells[1].Style.BackColor = Color.Red;
                                                listiKAN[i].Ticks = iWaitforRetry;
                                            }
                                            else
                                            {
                                                ikanGrid.Rows[listiKAN[i].StatusRowIndex].Cells[1].Value = Language.GetValue("Status", "Connection Timeout");
                                                ikanGrid.Rows[listiKAN[i].StatusRowIndex].Cells[1].Style.BackColor = Color.Red;
                                            }
                                            });
                                            continue;
                                        }

                                        // Wraps the connected client. Retries are off and reads
                                        // wait 2 s, so a silent gateway fails fast into the catch
                                        // block.
                                        master_iKAN = Modbus.Device.ModbusIpMaster.CreateIp(tcpClient_iKAN);
                                        master_iKAN.Transport.Retries = 0;   //don't have to do retries
                                        master_iKAN.Transport.ReadTimeout = 2000;
                                        string value = Language.GetValue("Status", "Connected OK");
                                        ikanGrid.Invoke((MethodInvoker)delegate
                                        {
                                        ikanGrid.Rows[listiKAN[i].StatusRowIndex].Cells[1].Value = value;
                                        ikanGrid.Rows[listiKAN[i].StatusRowIndex].Cells[1].Style.BackColor = Color.White;
                                        });

                                        // Register writes happen only when WriteDevice holds
                                        // exactly this string.
                                        if (listiKAN[i].WriteDevice == "Snap7/Omron FINS")
                                        {
                                            // Device j gets a block of 10 registers holding five
                                            // two-register floats. For j = 2, T goes to registers
                                            // 148–149, CO2 to 150–151, CO to 152–153, H to 154–155
                                            // and pm25 to 156–157 (the +128 is added in
                                            // WriteFloatToRegisters).
                                            for (int j = 0; j < listiKAN[i].WriteDeviceCount; j++)
                                            {
                                                WriteFloatToRegisters(listDevice[j].T, j * 10);
                                                WriteFloatToRegisters(listDevice[j].CO2, j * 10 + 2);
                                                WriteFloatToRegisters(listDevice[j].CO, j * 10 + 4);
                                                WriteFloatToRegisters(listDevice[j].H, j * 10 + 6);
                                                WriteFloatToRegisters(listDevice[j].pm25, j * 10 + 8);
                                            }
                                        }

                                        // The operating status is written only after all register
                                        // writes succeed. Any exception before this point skips it
                                        // and leaves the gateway's earlier grid values in place.
                                        ikanGrid.Invoke((MethodInvoker)delegate { ikanGrid.Rows[listiKAN[i].StatusRowIndex].Cells[7].Value = Language.GetValue("Operating Status", "Normal"); });

                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else
                                {
                                }
                            }
                        }
                    }
                }
                else
                    Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Splits the 32-bit IEEE pattern of the value, narrowed to float, into two 16-bit
        /// registers at device_address+128 and +129. The low word goes first. For 1.0f the bits are
        /// 0x3F800000, so register 128+addr gets 0x0000 and the next register gets 0x3F80.
        /// </summary>
        void WriteFloatToRegisters(double device_source, int device_address)
        {
            var floatValue = Convert.ToSingle(device_source);
            UInt16 INITR_ADR = (UInt16)(device_address + 128);
            UInt16 INITR_ADR_2 = (UInt16)(device_address + 128 + 1);
            byte[] floatVals = BitConverter.GetBytes(floatValue);
            var UintVals = BitConverter.ToUInt32(floatVals, 0);
            // Hex formatting drops leading zeros, so the all-zero pattern is padded to the eight
            // digits the swap below indexes.
            var byte_array_str = UintVals.ToString("X");
            if (byte_array_str == "0")
                byte_array_str = "00000000";
            char[] reg = byte_array_str.ToCharArray();
            char[] reg_tmp = byte_array_str.ToCharArray();
            // Swaps the two four-digit halves so the low word comes first, giving "00003F80" for
            // 1.0f.
            reg_tmp[0] = reg[4];
            reg_tmp[1] = reg[5];
            reg_tmp[2] = reg[6];
            reg_tmp[3] = reg[7];
            reg_tmp[4] = reg[0];
            reg_tmp[5] = reg[1];
            reg_tmp[6] = reg[2];
            reg_tmp[7] = reg[3];
            string registers1 = "";
            string registers2 = "";
            for (int i = 0; i < 4; i++)
            {
                registers1 += Convert.ToString(reg_tmp[i]);
            }
            for (int i = 4; i < 8; i++)
            {
                registers2 += Convert.ToString(reg_tmp[i]);
            }
            UInt32 registers1_uint, registers2_uint;
            registers1_uint = Convert.ToUInt32(registers1, 16);
            registers2_uint = Convert.ToUInt32(registers2, 16);
            UInt16 registers1_ushort, registers2_ushort;
            // Each half is at most FFFF, so the narrowing cast keeps the full value.
            registers1_ushort = (UInt16)registers1_uint;
            registers2_ushort = (UInt16)registers2_uint;
            master_iKAN.WriteSingleRegister(INITR_ADR, registers1_ushort);
            master_iKAN.WriteSingleRegister(INITR_ADR_2, registers2_ushort);
        }

        private string sendCommandToCOM(string buffer)
        {
            bool timedOut;
            string psResponse = "";
            if (comPort.IsOpen == true)
            {
                // Discards anything already buffered so that the returned text belongs to this
                // command.
                if (comPort.BytesToRead > 0)
                {
                    comPort.ReadExisting();
                }
                timedOut = false;
                comportt1 = GetTickCount();
                comPort.Write(buffer + "\r\n");

                // Busy-waits for a fixed 300 ms window and collects everything that arrives. The
                // result can be empty, and a longer reply is cut off.
                while (!timedOut)
                {
                    if (comPort.BytesToRead > 0)
                    {
                        psResponse += comPort.ReadExisting();
                    }
                    comportt2 = GetTickCount();
                    if (comportt2 - comportt1 > 300) //300ms
                    {
                        timedOut = true;
                    }
                }
                return psResponse;
            }
            else
                return "NG";
        }

        private void timerLogger_Tick(object sender, EventArgs e)
        {
            DateTime timenow = System.DateTime.Now;

            // Fires on the first tick after the clock enters iStartLogTime. For example, at 8 a
            // tick at 7:59 stores hour_old = 7, and the 8:00 tick sees 8 with 7 < 8. For an hour
            // of 0 the first test can never hold, so the 23-to-0 rollover is checked instead.
            if (((System.DateTime.Now.Hour == iStartLogTime) && hour_old < iStartLogTime) || ((iStartLogTime == 0) && (System.DateTime.Now.Hour == 0) && (hour_old == 23)))
            {
                // Copies the current project for the run about to start.
                projectRL = project;
                for (int i = 0; i < listDevice.Count; i++)
                {
                    AddDeviceToRead(listDevice[i].IP, listDevice[i].Key, listDevice[i].Name, listDevice[i].Baudrate, listDevice[i].theParity, listDevice[i].Databit, listDevice[i].StopBit, listDevice[i].Gateway, listDevice[i].Alias);
                }
                // Logging starts only when at least one device was queued.
                if (listDevice.Count > 0)
                    StartLog();
            }

            // Stores this tick's hour so that the next tick can detect the crossing and the
            // trigger fires once per day.
            hour_old = timenow.Hour;
        }
    }
}
