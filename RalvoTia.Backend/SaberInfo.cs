/*
 * Decodes a saber status response into battery and supply readings. The battery percentage depends
 * on Saber.Version, so Version should be set before one is constructed.
 */
namespace RalvoTia.Backend
{
    public class SaberInfo
    {
        public int BatteryLevelPercent { get; }
        public int CurrentVccLevel { get; }
        public int InitialBatteryValue { get; }

        public SaberInfo(byte[] data)
        {
            // data must hold at least three bytes: byte 0 is the battery reading and byte 2 the
            // supply level; byte 1 is not read.
            InitialBatteryValue = data[0];

            if (Saber.Version == "3.0" || Saber.Version == "3.0C")
            {
                BatteryLevelPercent = ConvertBatteryVoltageToPercent(InitialBatteryValue);
            }
            else
            {
                BatteryLevelPercent = InitialBatteryValue.Map(210, 0xff, 0, 100);
            }
            CurrentVccLevel = data[2];
        }

        public int ConvertBatteryVoltageToPercent(int x)
        {
            // Coarse steps checked from the top down; for example, 242 gives 69 and 225 gives 20.
            // A reading outside every band gives 0.
            if (x.IsWithin(253, 255))
            {
                return 100;
            }
            if (x.IsWithin(245, 252))
            {
                return 85;
            }
            if (x.IsWithin(240, 244))
            {
                return 69;
            }
            if (x.IsWithin(235, 239))
            {
                return 60;
            }
            if (x.IsWithin(230, 234))
            {
                return 40;
            }
            if (x.IsWithin(220, 229))
            {
                return 20;
            }
            if (x.IsWithin(210, 219))
            {
                return 5;
            }
            return 0;
        }
    }
}
