/*
 * Models a 32-slot block of general settings. The constructor creates one SingleGeneralSetting per
 * slot at consecutive offsets 0 through 31 from the block's Position. Named slots are exposed as
 * read-only properties, and the remaining slots are held in private reserved fields. Nothing is
 * computed here: the class only fixes which offset belongs to which setting, so moving one
 * constructor line changes what every user of that property reads or writes.
 */
namespace RalvoTia.Backend
{
    /// <summary>
    /// Passes position 0 to MultiSetting, so the offsets below are counted from that base.
    /// </summary>
    public class GeneralSetting : MultiSetting
    {
        public SingleGeneralSetting DoubleAccelerometerRangeEnabled { get; }
        public SingleGeneralSetting ButtonLongHoldlength { get; }
        public SingleGeneralSetting ButtonDoubleClickMaxInterval { get; }
        public SingleGeneralSetting ButtonVeryLongHoldLength { get; }
        public SingleGeneralSetting DoublePresetEnabled { get; }
        public SingleGeneralSetting PresetInFirstSlot { get; }
        public SingleGeneralSetting PresetInSecondSlot { get; }
        public SingleGeneralSetting GestureEnabledFirstSlot { get; }
        public SingleGeneralSetting GestureEnabledSecondSlot { get; }
        public SingleGeneralSetting GlobalVolumeModifier { get; }
        public SingleGeneralSetting AutomaticShutdownTime10s { get; }
        public SingleGeneralSetting GestureMenuAutoDisable1s { get; }
        public SingleGeneralSetting WCalibration { get; }
        public SingleGeneralSetting BCalibration { get; }
        public SingleGeneralSetting GCalibration { get; }
        public SingleGeneralSetting RCalibration { get; }
        public SingleGeneralSetting CrystalLowPowerModeEnabled { get; }

        /// <summary>
        /// These slots are never exposed, but they are still created so that offsets 0-5, 11, 17-23
        /// and 31 are filled and all 32 offsets stay contiguous. Each field's numeric suffix equals
        /// its offset from Position.
        /// </summary>
        private readonly SingleGeneralSetting reserved0;
        private readonly SingleGeneralSetting reserved1;
        private readonly SingleGeneralSetting reserved2;
        private readonly SingleGeneralSetting reserved3;
        private readonly SingleGeneralSetting reserved4;
        private readonly SingleGeneralSetting reserved5;
        private readonly SingleGeneralSetting reserved11;
        private readonly SingleGeneralSetting reserved17;
        private readonly SingleGeneralSetting reserved18;
        private readonly SingleGeneralSetting reserved19;
        private readonly SingleGeneralSetting reserved20;
        private readonly SingleGeneralSetting reserved21;
        private readonly SingleGeneralSetting reserved22;
        private readonly SingleGeneralSetting reserved23;
        private readonly SingleGeneralSetting reserved31;


        

        /// <summary>
        /// Every offset below is added to this.Position, which is read only after the base
        /// constructor has run.
        /// </summary>
        public GeneralSetting() : base(0)
        {
            reserved0 = new SingleGeneralSetting(this.Position);
            reserved1 = new SingleGeneralSetting(this.Position + 1);
            reserved2 = new SingleGeneralSetting(this.Position + 2);
            reserved3 = new SingleGeneralSetting(this.Position + 3);
            reserved4 = new SingleGeneralSetting(this.Position + 4);
            reserved5 = new SingleGeneralSetting(this.Position + 5);

            
            // Offsets 6 through 10 are the first named slots after the six reserved ones. The wire
            // order is set by these offsets, not by the order in which the properties are
            // declared.
            this.DoubleAccelerometerRangeEnabled = new SingleGeneralSetting(this.Position + 6);
            this.ButtonLongHoldlength = new SingleGeneralSetting(this.Position + 7);
            this.ButtonDoubleClickMaxInterval = new SingleGeneralSetting(this.Position + 8);
            this.ButtonVeryLongHoldLength = new SingleGeneralSetting(this.Position + 9);
            this.DoublePresetEnabled = new SingleGeneralSetting(this.Position + 10);
            // Offset 11 stays reserved between DoublePresetEnabled and the preset slots, so
            // PresetInFirstSlot lands at 12 and PresetInSecondSlot at 13.
            reserved11 = new SingleGeneralSetting(this.Position + 11);
            this.PresetInFirstSlot = new SingleGeneralSetting(this.Position + 12);
            this.PresetInSecondSlot = new SingleGeneralSetting(this.Position + 13);
            this.GestureEnabledFirstSlot = new SingleGeneralSetting(this.Position + 14);
            this.GestureEnabledSecondSlot = new SingleGeneralSetting(this.Position + 15);
            this.GlobalVolumeModifier = new SingleGeneralSetting(this.Position + 16);
            // Seven consecutive reserved slots, 17 through 23, separate GlobalVolumeModifier at 16
            // from AutomaticShutdownTime10s at 24.
            reserved17 = new SingleGeneralSetting(this.Position + 17);
            reserved18 = new SingleGeneralSetting(this.Position + 18);
            reserved19 = new SingleGeneralSetting(this.Position + 19);
            reserved20 = new SingleGeneralSetting(this.Position + 20);
            reserved21 = new SingleGeneralSetting(this.Position + 21);
            reserved22 = new SingleGeneralSetting(this.Position + 22);
            reserved23 = new SingleGeneralSetting(this.Position + 23);
            this.AutomaticShutdownTime10s = new SingleGeneralSetting(this.Position + 24);
            this.GestureMenuAutoDisable1s = new SingleGeneralSetting(this.Position + 25);
            // The four calibration slots occupy offsets 26 to 29 in W, B, G, R order.
            this.WCalibration = new SingleGeneralSetting(this.Position + 26);
            this.BCalibration = new SingleGeneralSetting(this.Position + 27);
            this.GCalibration = new SingleGeneralSetting(this.Position + 28);
            this.RCalibration = new SingleGeneralSetting(this.Position + 29);
            this.CrystalLowPowerModeEnabled = new SingleGeneralSetting(this.Position + 30);
            // Offset 31 closes the block, so the last index is Position + 31 and the block holds
            // 32 slots.
            reserved31 = new SingleGeneralSetting(this.Position + 31);

        }


        
    }
}
