/*
 * Wraps one measurement DTO for the view, turning its nullable status fields into booleans and
 * wrapper objects. The constructor keeps the DTO reference and builds the smoke detector and
 * inverter wrappers once, only for fields that carry a value. Each Is... property reads the held
 * DTO on every get, casts the nullable enum field and tests one flag with HasFlag. A missing field
 * yields false, so the view cannot tell an unreported status from a cleared flag. The wrappers are
 * built only at construction, while the booleans are read fresh from the DTO on each access.
 */
namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class Measurement1CSEVSEa
    {
        /// <summary>
        /// The argument must not be null, because the first null check dereferences it and would
        /// throw a NullReferenceException.
        /// </summary>
        public Measurement1CSEVSEa(RemoteCom.Dto.Measurement1CSEVSEa measurement1CSEVSEa)
        {
            Measurement1CSEVSEaM = measurement1CSEVSEa;

            // The null check lets the cast unwrap the nullable value safely. If the field is null,
            // StatusSmokeDetector1 stays null, so bindings to it must accept null.
            if (Measurement1CSEVSEaM.StatusSmokeDetector1 != null)
                StatusSmokeDetector1 = new StatusSmokeDetector((RemoteCom.Dto.StatusSmokeDetector)Measurement1CSEVSEaM.StatusSmokeDetector1!);

            if (Measurement1CSEVSEaM.StatusSmokeDetector2 != null)
                StatusSmokeDetector2 = new StatusSmokeDetector((RemoteCom.Dto.StatusSmokeDetector)Measurement1CSEVSEaM.StatusSmokeDetector2!);

            // The two inverters are handled independently. For example, if only StatusInverter1 is
            // reported, StatusInverter1 gets a wrapper and StatusInverter2 stays null.
            if (Measurement1CSEVSEaM.StatusInverter1 != null)
                StatusInverter1 = new StatusInverter((RemoteCom.Dto.StatusInverter)Measurement1CSEVSEaM.StatusInverter1!);

            if (Measurement1CSEVSEaM.StatusInverter2 != null)
                StatusInverter2 = new StatusInverter((RemoteCom.Dto.StatusInverter)Measurement1CSEVSEaM.StatusInverter2!);
        }

        /// <summary>
        /// Only the constructor assigns this, through the private setter. Every Is... getter below
        /// reads through this reference, so they all see the same DTO instance.
        /// </summary>
        public RemoteCom.Dto.Measurement1CSEVSEa Measurement1CSEVSEaM { get; private set; }

        /// <summary>
        /// Error and Warning are tested separately on the same grid field, so both properties can
        /// be true at once.
        /// </summary>
        public bool IsStatusOverviewGridError
        {
            get
            {
                // For example, a StatusOverviewGrid holding Error and Warning together makes both
                // this property and IsStatusOverviewGridWarning return true.
                if (Measurement1CSEVSEaM.StatusOverviewGrid != null)
                    return ((RemoteCom.Dto.StatusOverview)Measurement1CSEVSEaM.StatusOverviewGrid).HasFlag(RemoteCom.Dto.StatusOverview.Error);

                // An absent grid status reads as false, the same result as a value without the
                // Error flag.
                return false;
            }
        }

        public bool IsStatusOverviewGridWarning
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusOverviewGrid != null)
                    return ((RemoteCom.Dto.StatusOverview)Measurement1CSEVSEaM.StatusOverviewGrid).HasFlag(RemoteCom.Dto.StatusOverview.Warning);

                return false;
            }
        }

        /// <summary>
        /// These use the same checks as the grid pair, applied to StatusOverviewDC.
        /// </summary>
        public bool IsStatusOverviewDCError
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusOverviewDC != null)
                    return ((RemoteCom.Dto.StatusOverview)Measurement1CSEVSEaM.StatusOverviewDC).HasFlag(RemoteCom.Dto.StatusOverview.Error);

                return false;
            }
        }

        public bool IsStatusOverviewDCWarning
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusOverviewDC != null)
                    return ((RemoteCom.Dto.StatusOverview)Measurement1CSEVSEaM.StatusOverviewDC).HasFlag(RemoteCom.Dto.StatusOverview.Warning);

                return false;
            }
        }

        /// <summary>
        /// These use the same checks again, applied to StatusOverviewStation.
        /// </summary>
        public bool IsStatusOverviewStationError
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusOverviewStation != null)
                    return ((RemoteCom.Dto.StatusOverview)Measurement1CSEVSEaM.StatusOverviewStation).HasFlag(RemoteCom.Dto.StatusOverview.Error);

                return false;
            }
        }

        public bool IsStatusOverviewStationWarning
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusOverviewStation != null)
                    return ((RemoteCom.Dto.StatusOverview)Measurement1CSEVSEaM.StatusOverviewStation).HasFlag(RemoteCom.Dto.StatusOverview.Warning);

                return false;
            }
        }

        /// <summary>
        /// Each of the three fans has its own field, and Active, Error and Automatic are tested
        /// independently on it. One fan can therefore report Active and Automatic at the same time.
        /// </summary>
        public bool IsStatusFan1Active
        {
            get
            {
                // HasFlag returns true only when every bit of the tested flag is set in the fan's
                // value.
                if (Measurement1CSEVSEaM.StatusFan1 != null)
                    return ((RemoteCom.Dto.StatusFan)Measurement1CSEVSEaM.StatusFan1).HasFlag(RemoteCom.Dto.StatusFan.Active);

                return false;
            }
        }

        public bool IsStatusFan1Error
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusFan1 != null)
                    return ((RemoteCom.Dto.StatusFan)Measurement1CSEVSEaM.StatusFan1).HasFlag(RemoteCom.Dto.StatusFan.Error);

                return false;
            }
        }

        public bool IsStatusFan1Automatic
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusFan1 != null)
                    return ((RemoteCom.Dto.StatusFan)Measurement1CSEVSEaM.StatusFan1).HasFlag(RemoteCom.Dto.StatusFan.Automatic);

                return false;
            }
        }

        /// <summary>
        /// These mirror the Fan1 properties but read StatusFan2, so a change to one fan's logic has
        /// to be repeated for the other two.
        /// </summary>
        public bool IsStatusFan2Active
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusFan2 != null)
                    return ((RemoteCom.Dto.StatusFan)Measurement1CSEVSEaM.StatusFan2).HasFlag(RemoteCom.Dto.StatusFan.Active);

                return false;
            }
        }

        public bool IsStatusFan2Error
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusFan2 != null)
                    return ((RemoteCom.Dto.StatusFan)Measurement1CSEVSEaM.StatusFan2).HasFlag(RemoteCom.Dto.StatusFan.Error);

                return false;
            }
        }

        public bool IsStatusFan2Automatic
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusFan2 != null)
                    return ((RemoteCom.Dto.StatusFan)Measurement1CSEVSEaM.StatusFan2).HasFlag(RemoteCom.Dto.StatusFan.Automatic);

                return false;
            }
        }

        public bool IsStatusFan3Active
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusFan3 != null)
                    return ((RemoteCom.Dto.StatusFan)Measurement1CSEVSEaM.StatusFan3).HasFlag(RemoteCom.Dto.StatusFan.Active);

                return false;
            }
        }

        public bool IsStatusFan3Error
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusFan3 != null)
                    return ((RemoteCom.Dto.StatusFan)Measurement1CSEVSEaM.StatusFan3).HasFlag(RemoteCom.Dto.StatusFan.Error);

                return false;
            }
        }

        public bool IsStatusFan3Automatic
        {
            get
            {
                if (Measurement1CSEVSEaM.StatusFan3 != null)
                    return ((RemoteCom.Dto.StatusFan)Measurement1CSEVSEaM.StatusFan3).HasFlag(RemoteCom.Dto.StatusFan.Automatic);

                return false;
            }
        }

        /// <summary>
        /// This and the following properties test single flags of the one StationInformation1
        /// field. Several of them can be true together.
        /// </summary>
        public bool IsStationInformation1TemperatureClicker
        {
            get
            {
                if (Measurement1CSEVSEaM.StationInformation1 != null)
                    return ((RemoteCom.Dto.StatusInformation1)Measurement1CSEVSEaM.StationInformation1).HasFlag(RemoteCom.Dto.StatusInformation1.TemperatureClicker);

                return false;
            }
        }

        public bool IsStationInformation1SecurityRelais
        {
            get
            {
                if (Measurement1CSEVSEaM.StationInformation1 != null)
                    return ((RemoteCom.Dto.StatusInformation1)Measurement1CSEVSEaM.StationInformation1).HasFlag(RemoteCom.Dto.StatusInformation1.SecurityRelais);

                return false;
            }
        }

        public bool IsStationInformation1Eks
        {
            get
            {
                if (Measurement1CSEVSEaM.StationInformation1 != null)
                    return ((RemoteCom.Dto.StatusInformation1)Measurement1CSEVSEaM.StationInformation1).HasFlag(RemoteCom.Dto.StatusInformation1.Eks);

                return false;
            }
        }

        public bool IsStationInformation1Ups
        {
            get
            {
                if (Measurement1CSEVSEaM.StationInformation1 != null)
                    return ((RemoteCom.Dto.StatusInformation1)Measurement1CSEVSEaM.StationInformation1).HasFlag(RemoteCom.Dto.StatusInformation1.Ups);

                return false;
            }
        }

        /// <summary>
        /// As with the other StationInformation1 flags, a null field gives false rather than an
        /// unknown state.
        /// </summary>
        public bool IsStationInformation1Vol24V
        {
            get
            {
                if (Measurement1CSEVSEaM.StationInformation1 != null)
                    return ((RemoteCom.Dto.StatusInformation1)Measurement1CSEVSEaM.StationInformation1).HasFlag(RemoteCom.Dto.StatusInformation1.Vol24V);

                return false;
            }
        }

        /// <summary>
        /// These are set only in the constructor and stay null when the DTO has no value for the
        /// matching field.
        /// </summary>
        public StatusSmokeDetector StatusSmokeDetector1 { get; private set; }

        public StatusSmokeDetector StatusSmokeDetector2 { get; private set; }

        /// <summary>
        /// The door flags read the same StationInformation1 field as the five flags above, even
        /// though they are declared after the smoke detector properties.
        /// </summary>
        public bool IsStationInformation1DCDCDoorOpen
        {
            get
            {
                if (Measurement1CSEVSEaM.StationInformation1 != null)
                    return ((RemoteCom.Dto.StatusInformation1)Measurement1CSEVSEaM.StationInformation1).HasFlag(RemoteCom.Dto.StatusInformation1.DCDCDoorOpen);

                return false;
            }
        }

        public bool IsStationInformation1ACDCDoorOpen
        {
            get
            {
                if (Measurement1CSEVSEaM.StationInformation1 != null)
                    return ((RemoteCom.Dto.StatusInformation1)Measurement1CSEVSEaM.StationInformation1).HasFlag(RemoteCom.Dto.StatusInformation1.ACDCDoorOpen);

                return false;
            }
        }

        /// <summary>
        /// These are built once in the constructor from the DTO's inverter fields and stay null
        /// when those fields are absent.
        /// </summary>
        public StatusInverter StatusInverter1 { get; private set; }

        public StatusInverter StatusInverter2 { get; private set; }
    }
}
