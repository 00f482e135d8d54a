/*
 * Declares the state fields of the partial LocationScada class, grouped into regions by feature:
 * availability aggregation, raids, allocation, notifications, OPC test, file upload, firmware and
 * control parameters, setpoint sets, bus, UPS, GPS, users, login log, firmware update, plant
 * setpoints, power management, battery protection and schedules. Only fields and their initial
 * values are declared here, with no methods. The using aliases bind CfgBatProt, CfgOpc,
 * SetpointSetCtrlDevice and PowerMgmtTimeSlot to the ViewModel namespace, so those names resolve
 * there even if another imported namespace declares a type with the same name.
 */
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using CfgBatProt = MELTELIO.SCADA.Client.Remote3.ViewModel.CfgBatProt;
using CfgOpc = MELTELIO.SCADA.Client.Remote3.ViewModel.CfgOpc;
using SetpointSetCtrlDevice = MELTELIO.SCADA.Client.Remote3.ViewModel.SetpointSetCtrlDevice;
using PowerMgmtTimeSlot = MELTELIO.SCADA.Client.Remote3.ViewModel.PowerMgmtTimeSlot;

namespace MELTELIO.SCADA.Client.Remote3
{
    public partial class LocationScada : Location
    {
        #region locationAvail

        #region propertyVars
        /// <summary>
        /// Being a nullable bool, this holds one of three states (null, true or false) and starts
        /// as null.
        /// </summary>
        private bool? oIsErrMsg;

        #endregion propertyVars

        private AggregationWec aggregationWec;
        /// <summary>
        /// Readonly, so the reference cannot be replaced after construction and every caller locks
        /// on the same LockRead object.
        /// </summary>
        private readonly LockRead lockReadAggregationWec = new LockRead();

        #endregion locationAvail

        #region locationRaids

        #region propertyVars

        private Raid raid;
        #endregion propertyVars

        #endregion locationRaids

        #region locationAllocation

        #region propertyVars

        private Allocation allocation;

        #endregion propertyVars

        #endregion locationAllocation

        #region locationNotification

        #region propertyVars

        private string universallyUniqueIdentifier;
        private DateTime? dateTimeRecord;
        private Notification notification;
        private Notification notificationEdit;

        #endregion propertyVars

        #endregion locationNotification

        #region locationOpcTest

        #region propertyVars
        private CfgOpc cfgOpc;

        private string msgTxTestConnection;

        #endregion propertyVars

        #endregion locationOpcTest

        #region locationKeepAliveAvailGrid

        #region propertyVars

        /// <summary>
        /// Fully qualified so that the Commons.Enum Interval type is used even if another imported
        /// namespace also declares an Interval.
        /// </summary>
        private MELTELIO.SCADA.Commons.Enum.Interval? reqAvailsHistInterval;
        #endregion propertyVars

        #endregion locationKeepAliveAvailGrid

        #region locationSDFile
        #region propertyVars

        private PathFile pathFileUl;
        private bool oIsOverwrite;
        #endregion propertyVars
        #endregion locationSDFile

        #region locationFirmware

        #region propertyVars

        /// <summary>
        /// The namespace-qualified name selects the RemoteCom.Dto VersionAvail type.
        /// </summary>
        private RemoteCom.Dto.VersionAvail versionAvailSel;
        /// <summary>
        /// A nullable pair whose HasValue stays false until a control type and version are
        /// assigned.
        /// </summary>
        private KeyValuePair<ControlType, Version>? paraCfgVersionSel = null;

        private locCtrlParams locCtrlParamsEdit;

        /// <summary>
        /// Public, so unlike most fields here it can be read and replaced directly from outside the
        /// class.
        /// </summary>
        public CtrFarmSetPara CtrFarmSetPara;

        private locCtrlSetValPresettings locCtrlSetValPresettingsEdit;

        private CtrFarmSetPara2 CtrFarmSetPara2;

        #endregion propertyVars

        #endregion locationFirmware

        #region locationSetpointSet

        #region propertyVars

        private SetpointSetCtrlDevice setpointSetSelected;

        #endregion propertyVars

        #endregion locationSetpointSet

        #region locationBus

        #region bus

        /// <summary>
        /// Not readonly, unlike lockReadAggregationWec, so the field itself can be given a new
        /// LockRead instance after construction.
        /// </summary>
        private LockRead lockReadBus = new LockRead();
        #endregion bus

        #endregion locationBus

        #region locationUPS

        #region propertyVars

        private UpsOperatingValue ups;
        /// <summary>
        /// Public field, accessible from outside the class without a property.
        /// </summary>
        public UpsVendor upsVendor;
        #endregion propertyVars

        #endregion locationUPS

        #region locationsGPS

        #region properties

        private Gps gps;

        #endregion properties

        #endregion locationsGPS

        #region locationUsers

        #region properties

        private DateTime? dateTimeUsersLastUpdate;

        #endregion properties

        #endregion locationUsers

        #region locationLoginLog

        #region properties

        private LoginLog loginLogSel;

        #endregion properties

        #endregion locationLoginLog

        #region locationUpdateFirmware

        #region properties

        private ushort? idGroupLast;

        /// <summary>
        /// Starts as false, which is also the default for bool.
        /// </summary>
        private bool isAlternation = false;

        #endregion properties

        #endregion locationUpdateFirmware

        #region PlantSetpoint

        #region propertyVars

        /// <summary>
        /// The explicit null matches the default for a nullable byte.
        /// </summary>
        private byte? idPlantScheduleSetpoint = null;

        private ScheduleSetpoint scheduleSetpointAdd = null;
        #endregion propertyVars

        #endregion PlantSetpoint

        #region WecPowerMgmt

        #region propertyVars
        private byte? idGroupPowerMgmtSel;

        private OpValsGroupPowerMgmt opValsGroupPowerMgmt;

        private ParamGroupPowerMgmt paramGroupPowerMgmt;

        private PowerMgmtTimeSlot powerMgmtTimeSlotCreate = null;

        #endregion propertyVars
        #endregion WecPowerMgmt

        #region WecBatProt

        #region propertyVars

        /// <summary>
        /// A plain byte, so it starts at 0 rather than null, unlike idGroupPowerMgmtSel and
        /// idWecScheduleWecCtrl.
        /// </summary>
        private byte idWecBatProtectionSel;

        #endregion propertyVars

        #endregion WecBatProt

        #region WecSchedule

        #region propertyVars

        /// <summary>
        /// Nullable, so null can be held here as a value distinct from 0.
        /// </summary>
        private byte? idWecScheduleWecCtrl = null;
        #endregion propertyVars

        #endregion WecSchedule

        #region CfgBatProt

        #region propertyVars

        private CfgBatProt cfgBatProt;

        #endregion propertyVars

        #endregion CfgBatProt
    }
}
