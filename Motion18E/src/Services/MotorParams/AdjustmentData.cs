using Motion18E.Services;
using System.Runtime.InteropServices;

namespace Motion18E.Services.MotorParams
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct AdjustmentData
    {
        public ushort DataFieldIdentification;
        public ushort DataFieldVersion;
        public ushort DataFieldSize;
        /// <summary>
        /// Device hw_current_offset_measurement_calibration
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool AdjustmentDone;
        /// <summary>
        /// Δψ_e  
        /// motenc had adjustment tool can be
        /// measured and filled in by the device
        /// </summary>
        public ushort AdjustmentTool;
        /// <summary>
        /// UT phasing offset, Δψ_e  
        /// </summary>
        public ushort PhasingOffset;
        /// <summary>
        /// Commutation enhanced angle,  
        /// could be set for initial commutation, Δψ_h,com_e
        /// </summary>
        public ushort EnhancedOffset;
    }
}
