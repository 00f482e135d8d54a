/*
 * Models plants whose live values come from one bus data request each, and a base for plant
 * collections. PlBus builds one BusComDatNr per plant, keyed by the plant's id; each subclass
 * constructor then appends its own ordered list of BusItem names and hands the finished list to
 * the configuration's SetDataPairKeys. Selecting a plant while online makes its request runnable
 * and queues it when it is ready. Each reply runs BusComDatNrReady, which refreshes pstrBusItsVals
 * and appends or clears samples. plRtu adds a second, parameter request, and plCollection supplies
 * null defaults and report helpers for collections.
 */
using System;
using System.Linq;
using System.Windows;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Client.Remote3.ViewModel;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Shared base for bus plants: owns the request, keeps a snapshot of its items for the view and
    /// turns each reply into a sample.
    /// </summary>
    public class PlBus : plant
    {
        /// <summary>
        /// The base plant constructor runs first, so iId is already set when the request is built;
        /// subclass constructors run after this one and add their items to the still empty BusIts.
        /// </summary>
        public PlBus(plType plType, int id, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg)
          : base(plType, id, plantCfg)
        {          
            BusComDatNr = new BusComDatNr();
            // The cast keeps only the low eight bits in an unchecked context, so an id of 300 is
            // sent as 44.
            BusComDatNr.PlantIds.Add((byte)iId);
            // Handlers run in subscription order: this plant's own handler updates its values
            // before the location's handler sees the same reply.
            BusComDatNr.Ready += new Com.ReadyEventHandler(this.BusComDatNrReady);
            BusComDatNr.Ready += new Com.ReadyEventHandler(this.Location.ComReady);
        }

        /// <summary>
        /// Besides storing the flag and raising the change, this decides whether the bus request
        /// may run at all.
        /// </summary>
        public override bool IsSelected
        {
            get { return isSelected; }
            set
            {
                base.IsSelected = value;
                this.isSelected = value;
                OnPropertyChanged("IsSelected");
                
                // Outside online mode selection only changes the flag and the request's runnable
                // state is left as it was.
                if ((Application.Current as applicationRemote).DataApp.IsSelectedOnline)
                {
                    // Deselecting clears IsRunnable, which stops further queuing from here; a
                    // request is enqueued only when it is runnable and in the bReady state, so one
                    // in another state is not queued a second time.
                    BusComDatNr.IsRunnable = isSelected;
                    if (BusComDatNr.IsRunnable && BusComDatNr.StateCom == Com.State.bReady)
                        SessionCtrl.EnqueueComInstance(BusComDatNr);
                }
            }
        }

        /// <summary>
        /// Created once per plant; subclasses fill BusIts, and the list order fixes the order of
        /// values in every sample.
        /// </summary>
        public BusComDatNr BusComDatNr
        {
            get;
            private set;
        }

        /// <summary>
        /// A copy of BusIts made on each successful reply, or null after a failed one; the copy
        /// holds the same BusItem instances, not copies of them.
        /// </summary>
        public System.Collections.Generic.List<MELTELIO.SCADA.Client.Protocol.BusItem> pstrBusItsVals
        {
          get;
          private set; 
        }

        /// <summary>
        /// Handler for every reply of the bus request, whether the plant is selected or not.
        /// </summary>
        protected void BusComDatNrReady(Com sender)
        {
            // A new list each reply: BusItem announces no change of its value, so the view takes
            // the values anew with the list.
            pstrBusItsVals = (BusComDatNr.ProcessErrCode == null) ? BusComDatNr.BusIts.ToList() : null;
            OnPropertyChanged("pstrBusItsVals");

            // Samples grow only while the plant is selected and the app is online; in every other
            // case the history is cleared, so deselecting drops it at the next reply.
            if (this.IsSelected && (Application.Current as applicationRemote).DataApp.IsSelectedOnline)
            {
                // A failed reply while selected and online neither adds nor clears samples, so the
                // history keeps its last good values.
                if (BusComDatNr.ProcessErrCode == null)
                {
                    // One value per item in BusIts order; for plMedVolAcq a sample holds four
                    // values, the fourth from arsmAbFreq.
                    var sample = new RtSample
                    {
                      Values = BusComDatNr.BusIts.Select(item => new Nullable<double>(item.dValue)).ToList<double?>()
                    };
                    AddSample(sample);
                }
            }
            else
                Samples.Clear();

            // Raised after every reply, including the clearing case, so bound views always redraw.
            Samples.OnCollectionChangedExpl();
        }
    }

    /// <summary>
    /// Plant with four bus items and no range or power setup.
    /// </summary>
    public class plMedVolAcq : PlBus
    {
        public plMedVolAcq(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg)
            : base(parPlType, iId, plantCfg)
        {
            // Items are appended after the base constructor, and the key setup below runs only
            // once the list is complete.
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsmAbU1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsmAbU2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsmAbU3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsmAbFreq"));

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }
    }

    /// <summary>
    /// Plant with eleven bus items and a fixed range limit.
    /// </summary>
    public class plPhotoVol : PlBus
    {
        public plPhotoVol(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg, int powerActiveMax)
          : base(parPlType, iId, plantCfg)
        {
            // Stored before the range setup and the items, as in the other subclasses taking
            // powerActiveMax.
            PowerActiveMax = powerActiveMax;

            // Unlike the sibling classes, the first range argument is the fixed 2000.0, not
            // powerActiveMax, and the second argument is false.
            SetRangeCfgs(2000.0, false, 1.0);

            // Sample position 0 holds arsoP; the order below is the order of values in each
            // sample.
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoI"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoU1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoU2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoFreq"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoIntens"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoKTemp1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoKTemp2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoETemp"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoW"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arsoWorkH"));

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }
    }

    /// <summary>Hydro electric power plant
    /// </summary>
    public class plHydroEl : PlBus
    {
        /// <summary>
        /// Reads the range limit from the plant configuration rather than from powerActiveMax,
        /// which is only stored.
        /// </summary>
        public plHydroEl(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg, int powerActiveMax)
          : base(parPlType, iId, plantCfg)
        {
            PowerActiveMax = powerActiveMax;

            // Here the first range argument comes from plantCfg, with false as the second
            // argument.
            SetRangeCfgs(plantCfg.PowerActiveNominal, false, 1.0);

            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawNRot"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawQ"));
            // In this class only this item gets its own dScale.
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawFreq") {dScale = 0.1});
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawU1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawU2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawU3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawI1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawI2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawI3"));

            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawW"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawQcap"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawQind"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arawHour"));

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }
    }

    /// <summary>
    /// Plant with twenty-two bus items; range set from powerActiveMax with true as the second
    /// argument.
    /// </summary>
    public class plFCtrl : PlBus
    {
        public plFCtrl(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg, int powerActiveMax)
            : base(parPlType, iId, plantCfg)
        {
            PowerActiveMax = powerActiveMax;

            SetRangeCfgs(powerActiveMax, true, 1.0);

            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbQ"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbCosP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbFreq"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbV1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbV2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbV3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbI1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbI2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbI3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbP1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbP2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbP3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbQ1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbQ2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbQ3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbWpr"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbWcm"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbQin"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbQcp"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbQi2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arucAbQc2"));

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }
    }

    /// <summary>
    /// Plant with eleven bus items, set up the same way as plFCtrl.
    /// </summary>
    public class plSubStat1 : PlBus
    {
        public plSubStat1(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg, int powerActiveMax)
            : base(parPlType, iId, plantCfg)
        {
            PowerActiveMax = powerActiveMax;

            SetRangeCfgs(powerActiveMax, true, 1.0);

            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbQ"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbSPhi"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbHV1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbHV2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbHV3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbMV1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbMV2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbMV3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbW"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruuAbWkH"));

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }
    }

    /// <summary>
    /// Plant with twenty bus items, three of them marked for writing.
    /// </summary>
    public class plSubStat2 : PlBus
    {
        public plSubStat2(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg, int powerActiveMax)
            : base(parPlType, iId, plantCfg)
        {
            PowerActiveMax = powerActiveMax;

            SetRangeCfgs(powerActiveMax, true, 1.0);

            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbQ"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbS"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbCos"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbFreq"));
            // A writing item with its value preset to 0.0; it stays in BusIts, so every sample
            // carries its dValue too, at index 5 here and at 12 and 19 for the two below.
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("asuwSubNr0") { oIsWriting = true, dValue = 0.0 });
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbHV1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbHV2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbHV3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbMV1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbMV2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbMV3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("asuwSubNr1") { oIsWriting = true, dValue = 0.0 });
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbHI1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbHI2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbHI3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbMI1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbMI2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruwAbMI3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("asuwSubNr2") { oIsWriting = true, dValue = 0.0 });

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }
    }

    /// <summary>
    /// Plant with ten bus items, set up the same way as plFCtrl.
    /// </summary>
    public class plFcu : PlBus
    {
        public plFcu(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg, int powerActiveMax)
            : base(parPlType, iId, plantCfg)
        {
            PowerActiveMax = powerActiveMax;

            SetRangeCfgs(powerActiveMax, true, 1.0);

            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbQ"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbCosP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbFreq"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbV1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbV2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbV3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbI1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbI2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("arfcAbI3"));

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }
    }

    /// <summary>
    /// Bus plant that also reads one plant parameter through a second request.
    /// </summary>
    public class plRtu : PlBus
    {
        /// <summary>
        /// Backing field of ParamRtuType; null until a parameter reply succeeds and again after a
        /// failed one.
        /// </summary>
        private param paramRtuType;

        /// <summary>
        /// The parameter request is built before the base-class pattern of range and items and
        /// follows the same id rule as the bus request.
        /// </summary>
        public plRtu(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg, int powerActiveMax)
            : base(parPlType, iId, plantCfg)
        {           
            PlantParaOlGet = new PlantParaOlGet();
            PlantParaOlGet.PlantIds.Add((byte)iId);
            // The key asks for one parameter; its value is passed to the request as it stands.
            PlantParaOlGet.KeyParameterRequested = 1011;
            // Only this plant listens to the parameter reply; the location is not subscribed to
            // it.
            PlantParaOlGet.Ready += new Com.ReadyEventHandler(PlantParaOlGetReady);

            PowerActiveMax = powerActiveMax;

            SetRangeCfgs(powerActiveMax, true, 1.0);

            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbQ"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbS"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbCosP"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbFreq"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbU1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbU2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbU3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbI1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbI2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbI3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbP1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbP2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbP3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbQ1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbQ2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbQ3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbWpr"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbWcm"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbQin"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbQcap"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("aruiAbWkH"));

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }

        /// <summary>
        /// Extends the PlBus setter: the base runs first, so the bus request is queued before the
        /// parameter request.
        /// </summary>
        public override bool IsSelected
        {
            get { return isSelected;  }
            set
            {
                // This runs the PlBus setter, which also stores the flag and raises the change, so
                // both happen twice per assignment.
                base.IsSelected = value;
                this.isSelected = value;
                OnPropertyChanged("IsSelected");

                if ((Application.Current as applicationRemote).DataApp.IsSelectedOnline)
                {
                    // The LocationScada three levels up supplies both the access flag and the
                    // session control used for the queue.
                    LocationScada locationScada = (Parent.Parent.Parent as LocationScada);
                    // The parameter request runs only if the plant is selected and the location
                    // allows RTU type access; otherwise it is left not runnable.
                    PlantParaOlGet.IsRunnable = isSelected && locationScada.IsAccessRtuType;
                    if (PlantParaOlGet.IsRunnable && PlantParaOlGet.StateCom == Com.State.bReady)
                        locationScada.SessionCtrl.EnqueueComInstance(PlantParaOlGet);
                }
            }
        }

        /// <summary>
        /// Sets ParamRtuType on every reply, so the view hears of both success and failure.
        /// </summary>
        private void PlantParaOlGetReady(Com sender)
        {
            // On success the reply's Param is wrapped in a new param; a failed reply clears the
            // value to null.
            ParamRtuType = (sender.ProcessErrCode == null) ? new param((sender as PlantParaOlGet).Param) : null;
        }

        /// <summary>
        /// Raises a change on every set, even when the new value equals the old one.
        /// </summary>
        public param ParamRtuType
        {
            get { return paramRtuType;  }
            set
            {
                paramRtuType = value;
                OnPropertyChanged("ParamRtuType");
            }
        }

        /// <summary>
        /// Created once in the constructor; queued only from IsSelected, not from its own reply
        /// handler.
        /// </summary>
        public PlantParaOlGet PlantParaOlGet
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Bus plant with nine items and no range setup or key setup in its own constructor.
    /// </summary>
    public class plMeteo : PlBus
    {
        /// <summary>
        /// This third Ready handler runs after the two added by PlBus, so the sample is already
        /// built when the change is announced.
        /// </summary>
        public plMeteo(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg)
          : base(parPlType, iId, plantCfg)
        {
            // BusItem announces no change of its value: the solar item is announced anew each reply.
            BusComDatNr.Ready += sender => OnPropertyChanged(nameof(BusItSolIrr));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armAbV1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armAbPo1"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armAbV2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armAbPo2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armAbV3"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armAbV4"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armAbV51"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armAbV52"));            
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armAbPo5"));            
        }

        /// <summary>
        /// Set by subclasses; in plWeath2 it is the same instance as the last entry in BusIts, so
        /// it carries the value of that item.
        /// </summary>
        public BusItem BusItSolIrr
        {
            get;
            protected set;
        }
    }

    /// <summary>
    /// Plant with five bus items, built directly on PlBus.
    /// </summary>
    public class plWeath1 : PlBus
    {
      public plWeath1(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg)
          : base(parPlType, iId, plantCfg)
        {
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbTmp"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbPrs"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbWet"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbRain"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbSun"));

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }       
    }

    /// <summary>
    /// Extends plMeteo: its five items follow the nine from plMeteo, fourteen in all.
    /// </summary>
    public class plWeath2 : plMeteo
    {
        public plWeath2(plType parPlType, int iId, MELTELIO.SCADA.RemoteCom.Dto.CfgPlant plantCfg)
          : base(parPlType, iId, plantCfg)
        {
            // Kept in the property and added to the list below as one instance, so BusItSolIrr
            // sits at index 13 of each sample.
            BusItSolIrr =  new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbSun2");
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbTmp2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbPrs2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbWet2"));
            BusComDatNr.BusIts.Add(new MELTELIO.SCADA.Client.Protocol.BusItem("armtAbRai2"));            
            // The key setup below covers all fourteen items, those from plMeteo included.
            BusComDatNr.BusIts.Add(BusItSolIrr);

            (Application.Current as applicationRemote).DataApp.CfgScada.SetDataPairKeys(BusComDatNr.BusIts);
        }
    }

    /// <summary>
    /// Base for items that group plants; its virtual members return null until overridden.
    /// </summary>
    public class plCollection : hierarchicalItem
    {
      public plCollection(hierarchicalItem parent, int id)
        : base(parent, id)
      { 
      }

    /// <summary>
    /// The data-logger calculation runs on the signals before Values is read, so the array holds
    /// the signal values as they are after it, one entry per signal in order.
    /// </summary>
    protected MELTELIO.SCADA.Client.Remote3.ViewModel.Aggregation ToViewModel(MELTELIO.SCADA.RemoteCom.Dto.Aggregation aggregation, MELTELIO.SCADA.Client.Remote3.Data.cfgReport cfgReport)
    {
      Application app = Application.Current;
      (app as applicationRemote).DataApp.CalculateDataLoggerValues(cfgReport, aggregation.Signals);

      return new MELTELIO.SCADA.Client.Remote3.ViewModel.Aggregation(aggregation, null)
      {
        Values = aggregation.Signals.Select(item => (double?)item.Value).ToArray()
      };
    }

    /// <summary>
    /// Null by default; collections that belong to a location return it.
    /// </summary>
    public virtual LocationScada Location
      {
        get { return null; }
      }

      /// <summary>
      /// Null by default rather than empty, so callers must allow for null.
      /// </summary>
      public virtual System.Collections.Generic.List<plant> Plants
      {
        get { return null; }
      }

      /// <summary>
      /// Null by default; overrides list the processes used for reports.
      /// </summary>
      public virtual System.Collections.Generic.List<Process> ReportProcesses
      {
        get { return null; }
      }

      /// <summary>
      /// Null by default; IsReportProcessesCol below is the test a process passes for this list.
      /// </summary>
      public virtual System.Collections.Generic.List<Process> ReportProcessesCol
      {
        get { return null; }
      }

      /// <summary>
      /// True only when a data-log constraint exists for the process's InstanceName and names data
      /// pairs for all four intervals: Minute15, Hour, Day and Month.
      /// </summary>
      protected bool IsReportProcessesCol(Process process)
      {
        Application app = Application.Current;
        MELTELIO.SCADA.Client.Remote3.Data.CfgDataLog cfgDataLog = (app as applicationRemote).DataApp.CfgScada.CfgDataLog;

        MELTELIO.SCADA.Client.Remote3.Data.DataLogConstraint dataLogConstraint = null;
        // With no data-log configuration the constraint stays null and the result is false.
        if (cfgDataLog != null)
          cfgDataLog.DataLogConstraints.TryGetValue(process.InstanceName, out dataLogConstraint);

        // A constraint naming Minute15, Hour and Day but not Month gives false.
        return ((dataLogConstraint != null) && dataLogConstraint.DatPairNames.ContainsKey(Interval.Minute15) && dataLogConstraint.DatPairNames.ContainsKey(Interval.Hour) && dataLogConstraint.DatPairNames.ContainsKey(Interval.Day) && dataLogConstraint.DatPairNames.ContainsKey(Interval.Month));
      }
    }
}
