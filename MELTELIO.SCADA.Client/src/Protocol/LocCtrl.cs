/*
 * Local-control data. locCtrlSetValPresetting is one scheduled set-value entry. locCtrl extends
 * Com with reading and writing a list of these entries, 20 bytes per entry on the wire.
 * LocCtrlOpVals and its empty subclasses hold optional operating values.
 * ReadLocCtrlSetValPresettings and EditLocCtrlSetValPresettings use the same layout, so a list
 * written by one is read back in the same order by the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class locCtrlSetValPresetting
    {
        /// <summary>
        /// Shallow copy; every member is a value type, so the copy is independent.
        /// </summary>
        public    object Clone()
        {
            return MemberwiseClone();
        }

        public    Byte            bId                     
        {  
            get; 
            set; 
        }

        public    Byte            bDayOfWeek              
        {   
            get; 
            set; 
        }
        public    Byte            bHour                   
        {  
            get; 
            set; 
        }
        public    Byte            bMinute                 
        {  
            get; 
            set; 
        }
        public    Byte            bSecond                 
        {  
            get; 
            set; 
        }
        public    Double          dRelPowerSetValue       
        {  
            get; 
            set; 
        }
        public    Double          dPhaseAngleSetValue     
        {  
            get; 
            set; 
        }
    }

    public class locCtrl : Com
    {
        public    locCtrl(String processClassName, Byte actionId) : base(processClassName, actionId)
        {
        }

        protected void ReadLocCtrlSetValPresettings(List<Byte> payload)
        {
            Int32   idxPayload  = 0;
            // bId is not on the wire: it numbers entries by position from 1 and wraps after 255
            // because it is a Byte.
            Byte    bId         = 1;
            while (idxPayload   < payload.Count)
            {
                locCtrlSetValPresetting setValPresetting    = new locCtrlSetValPresetting();
                setValPresetting.bId                        = bId++;
                setValPresetting.bDayOfWeek                 = payload[idxPayload];  ++idxPayload;
                setValPresetting.bHour                      = payload[idxPayload];  ++idxPayload;
                setValPresetting.bMinute                    = payload[idxPayload];  ++idxPayload;
                setValPresetting.bSecond                    = payload[idxPayload];  ++idxPayload;
                setValPresetting.dRelPowerSetValue          = BitConverter.ToDouble (payload.ToArray(), idxPayload); idxPayload += sizeof(Double);
                setValPresetting.dPhaseAngleSetValue        = BitConverter.ToDouble (payload.ToArray(), idxPayload); idxPayload += sizeof(Double);
                // New entries are appended to the list, which must already be assigned; entries
                // from an earlier read stay unless the list was cleared.
                this.pstrLocCtrlSetValPresettings.Add(setValPresetting);
            }
        }
        /// <summary>
        /// Appends each entry's 20 bytes to the given payload in list order. bId is not written, so
        /// ids are implied by order.
        /// </summary>
        protected void EditLocCtrlSetValPresettings(List<Byte> payload)
        {
            foreach ( locCtrlSetValPresetting    locCtrlSetValPresetting in this.pstrLocCtrlSetValPresettings)
            {
                payload.Add (locCtrlSetValPresetting.bDayOfWeek);
                payload.Add (locCtrlSetValPresetting.bHour);
                payload.Add (locCtrlSetValPresetting.bMinute);
                payload.Add (locCtrlSetValPresetting.bSecond);
                payload.AddRange (BitConverter.GetBytes(locCtrlSetValPresetting.dRelPowerSetValue));
                payload.AddRange (BitConverter.GetBytes(locCtrlSetValPresetting.dPhaseAngleSetValue));
            }
        }

        /// <summary>
        /// The constructor does not create this list; callers must assign it before reading or
        /// writing entries.
        /// </summary>
        public    List<locCtrlSetValPresetting>  pstrLocCtrlSetValPresettings
        {  
            get; 
            set; 
        }
    }

    /// <summary>
    /// Every value is nullable, so an unset value stays null rather than becoming 0.
    /// </summary>
    public class LocCtrlOpVals
    {

        public    Double?            dGridVoltage                
        { 
            get; 
            set; 
        }

        public    Double?            dPhaseAngleValue            
        {
            get;
            set; 
        }

        public    Double?            dAva                        
        {  
            get; 
            set; 
        }
        public    Double?            dAbsPowerSetValue           
        { 
            get; 
            set; 
        }
        public    Double?            dRelPowerSetValue           
        { 
            get; 
            set;
        }
        public    Double?            dPhaseAngleSetValue         
        {  
            get; 
            set; 
        }
        public    Double?            dAbsPowerValue              
        {  
            get; 
            set; 
        }
        public    Double?            dAbsPhaseAngleValue         
        { 
            get; 
            set; 
        }
        public    Double?            dRelPowerCtrlValue          
        { 
            get; 
            set; 
        }
        public    Double?            dRelPhaseAngleCtrlValue     
        { 
            get; 
            set; 
        }
        public    Double?            dCalcPower                  
        { 
            get; 
            set; 
        }
        public    Double?            dIntegration                
        { 
            get; 
            set; 
        }
        public    Double?            dPlantFactor                
        { 
            get; 
            set; 
        }

        public    Double?            dDpDtSwitch                 
        { 
            get; 
            set;
        }
             
        public    Double?            dAppPowerValue         
        { 
            get; 
            set; 
        }
    }

    /// <summary>
    /// These subclasses add no members; they only give distinct types that share the LocCtrlOpVals
    /// properties.
    /// </summary>
    public class LocCtrlOpValsMspgC1    : LocCtrlOpVals
    {
    }

    public class LocCtrlOpValsSuper     : LocCtrlOpVals
    {
    }

    public class LocCtrlOpValsFarmCtr1  : LocCtrlOpValsSuper
    {
    }

    public class LocCtrlOpValsFarmCtr2  : LocCtrlOpValsSuper
    {
    }

    public class LocCtrlOpValsFarmCtr3  : LocCtrlOpValsSuper
    {
    }

    public class LocCtrlOpValsFarmCtr4  : LocCtrlOpValsSuper
    {
    }

    public class LocCtrlOpValsAppCtr1   : LocCtrlOpValsSuper
    {
    }

    public class LocCtrlOpValsAppCtr2   : LocCtrlOpValsSuper
    {
    }

    public class LocCtrlOpValsAppCtr3   : LocCtrlOpValsSuper
    {
    }
}
