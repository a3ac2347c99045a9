namespace DL_Logger.Class.Device
{
    /// <summary>
    /// One sensor of the project: identity, network and serial settings as DeviceiKANProperty
    /// holds them, the row positions the grids keep for it, its polling counters and its latest
    /// readings. A reading of NoReading means none has come yet; the trend timer skips it.
    /// </summary>
    class DeviceProperty
    {
        public const double NoReading = -100.0;

        public string Key { get; set; }
        public string MAC { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string IP { get; set; }
        public string Mask { get; set; }
        public string Gateway { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public int GroupIndex { get; set; }
        public int GroupRowIndex { get; set; }
        public int StatusRowIndex { get; set; }
        public int Ticks { get; set; }
        public int ErrorCount { get; set; }
        public int TCPPort { get; set; } = 502;
        public byte SlaveID { get; set; } = 1;

        public string COMPort { get; set; }
        public int Baudrate { get; set; }
        public System.IO.Ports.Parity theParity { get; set; }
        public int Databit { get; set; }
        public System.IO.Ports.StopBits StopBit { get; set; }

        public double T { get; set; } = NoReading;
        public double H { get; set; } = NoReading;
        public double CO2 { get; set; } = NoReading;
        public double CO { get; set; } = NoReading;
        public double pm25 { get; set; } = NoReading;
        public double H2S { get; set; } = NoReading;
        public double TVOC { get; set; } = NoReading;
        public double O2 { get; set; } = NoReading;

        public double T_Old { get; set; }
        public double H_Old { get; set; }
        public double CO2_Old { get; set; }
        public double CO_Old { get; set; }
        public double pm25_Old { get; set; }
        public double H2S_Old { get; set; }
        public double TVOC_Old { get; set; }
        public double O2_Old { get; set; }
    }
}
