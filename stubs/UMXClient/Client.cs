/*
 * STAND-IN for the iris device SDK CMITech.UMXClient (a device that cannot be had here). It keeps
 * only the members 003 calls. A device is "reachable" when its id (the device's address, or its
 * serial number when isSN is set) has rows in umx-logs.csv beside the program; GetLogs returns
 * those rows as logs. Lines of the file: device id,log id,user id,yyyy-MM-dd HH:mm:ss,event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CMITech.UMXClient
{
    public class Client
    {
        readonly string deviceId;
        bool connected;

        public Client(string deviceId, string key, bool isSN)
        {
            if (isSN && string.IsNullOrEmpty(key))
                throw new InvalidSerialNumberException("A serial number needs its key: " + deviceId);
            this.deviceId = deviceId;
        }

        public bool Connect(bool bNfc, bool bFinger, bool bFace, int nNfcType)
        {
            if (!Rows().Any())
                throw new DeviceNotFoundException("Device not found: " + deviceId);
            connected = true;
            return connected;
        }

        public bool StealConnect(bool bNfc, bool bFinger, bool bFace, int nNfcType)
        {
            return Connect(bNfc, bFinger, bFace, nNfcType);
        }

        public bool IsConnected()
        {
            return connected;
        }

        public List<Entities.Log> GetLogs()
        {
            if (!connected)
                throw new DeviceNotFoundException("Not connected: " + deviceId);
            return Rows().Select(f => new Entities.Log
            {
                LogId = int.Parse(f[1]),
                UserId = f[2],
                Timestamp = DateTime.ParseExact(f[3], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                EventType = f[4]
            }).ToList();
        }

        IEnumerable<string[]> Rows()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "umx-logs.csv");
            return File.ReadAllLines(file).Select(l => l.Split(',')).Where(f => f.Length == 5 && f[0] == deviceId);
        }
    }

    public class DeviceNotFoundException : Exception
    {
        public DeviceNotFoundException(string message) : base(message) { }
    }

    public class InvalidSerialNumberException : Exception
    {
        public InvalidSerialNumberException(string message) : base(message) { }
    }

    namespace Entities
    {
        public class Log
        {
            public int LogId { get; set; }
            public string UserId { get; set; }
            public DateTime Timestamp { get; set; }
            public string EventType { get; set; }
        }
    }
}
