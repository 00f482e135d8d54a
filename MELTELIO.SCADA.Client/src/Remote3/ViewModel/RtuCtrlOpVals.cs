/*
 * Wraps a protocol RtuCtrlOpVals object and exposes each of its raw doubles as a nullable value,
 * which is null when the raw value reaches a per-field limit. Each getter reads RtuCtrlOpValsModel
 * afresh and compares the value against its own constant. Otherwise it returns the raw double
 * unchanged, with no scaling and no lower bound. Only the constructor sets the model reference.
 */
namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    using Client.Protocol;

    public class RtuCtrlOpVals
    {
        /// <summary>
        /// The model is stored without a null check, so a null argument makes each getter throw
        /// NullReferenceException on first read.
        /// </summary>
        public RtuCtrlOpVals(Protocol.RtuCtrlOpVals rtuCtrlOpValsModel)
        {
            RtuCtrlOpValsModel = rtuCtrlOpValsModel;
        }

        public Protocol.RtuCtrlOpVals RtuCtrlOpValsModel { get; private set; }

        public double? SetValPower
        {
            get
            {
                // The test is written as a negated less-than so that NaN also yields null, since
                // every comparison with NaN is false. For example, 327.67 gives null, 327.66 is
                // returned as is, and negative values always pass.
                if (!(RtuCtrlOpValsModel.dSetValPower < 327.67)) return null;
                return RtuCtrlOpValsModel.dSetValPower;
            }
        }

        public double? SetPointPower
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dSetPointPower < 327.67)) return null;
                return RtuCtrlOpValsModel.dSetPointPower;
            }
        }

        public double? WecSetPointPower
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dWecSetPointPower < 327.67)) return null;
                return RtuCtrlOpValsModel.dWecSetPointPower;
            }
        }

        public double? ValPower
        {
            get
            {
                // The measured value uses 327.66 as its limit, one step below the set values
                // above, so 327.66 itself returns null here while SetValPower would return it.
                if (!(RtuCtrlOpValsModel.dValPower < 327.66)) return null;
                return RtuCtrlOpValsModel.dValPower;
            }
        }

        public double? SetValReactPower
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dSetValReactPower < 327.67)) return null;
                return RtuCtrlOpValsModel.dSetValReactPower;
            }
        }

        public double? SetPointReactPower
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dSetPointReactPower < 327.67)) return null;
                return RtuCtrlOpValsModel.dSetPointReactPower;
            }
        }

        public double? WecSetPointReactPower
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dWecSetPointReactPower < 327.67)) return null;
                return RtuCtrlOpValsModel.dWecSetPointReactPower;
            }
        }

        public double? ValReactPower
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dValReactPower < 327.66)) return null;
                return RtuCtrlOpValsModel.dValReactPower;
            }
        }

        public double? SetValReactPower_Power
        {
            get
            {
                // The four _Power fields use the limit 32.767, so 32.766 passes and 32.767 or NaN
                // yields null.
                if (!(RtuCtrlOpValsModel.dSetValReactPower_Power < 32.767)) return null;
                return RtuCtrlOpValsModel.dSetValReactPower_Power;
            }
        }

        public double? SetPointReactPower_Power
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dSetPointReactPower_Power < 32.767)) return null;
                return RtuCtrlOpValsModel.dSetPointReactPower_Power;
            }
        }

        public double? WecSetPointReactPower_Power
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dWecSetPointReactPower_Power < 32.767)) return null;
                return RtuCtrlOpValsModel.dWecSetPointReactPower_Power;
            }
        }

        public double? ValReactPower_Power
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dValReactPower_Power < 32.767)) return null;
                return RtuCtrlOpValsModel.dValReactPower_Power;
            }
        }

        public double? SetValFreqPower
        {
            get
            {
                // The integer 127 is converted to double for the comparison, so 126.99 passes and
                // 127.0 yields null.
                if (!(RtuCtrlOpValsModel.dSetValFreqPower < 127)) return null;
                return RtuCtrlOpValsModel.dSetValFreqPower;
            }
        }

        public double? WecSetPointFreqPower
        {
            get
            {
                if (!(RtuCtrlOpValsModel.dWecSetPointFreqPower < 127)) return null;
                return RtuCtrlOpValsModel.dWecSetPointFreqPower;
            }
        }

        public double? ValFreq
        {
            get
            {
                // ValFreq has the highest limit here, 655.35: 655.34 passes, while 655.35 and NaN
                // yield null.
                if (!(RtuCtrlOpValsModel.dValFreq < 655.35)) return null;
                return RtuCtrlOpValsModel.dValFreq;
            }
        }

        public double? ValVoltage
        {
            get
            {
                // As with ValPower, the limit is 327.66, so 327.66 and above, as well as NaN, come
                // back as null.
                if (!(RtuCtrlOpValsModel.dValVoltage < 327.66)) return null;
                return RtuCtrlOpValsModel.dValVoltage;
            }
        }
    }
}
