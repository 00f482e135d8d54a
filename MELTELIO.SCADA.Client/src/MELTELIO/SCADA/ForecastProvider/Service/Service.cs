namespace MELTELIO.SCADA.ForecastProvider.Service {
    using System.Diagnostics;
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetForecastByPosition", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetForecastByPositionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public Position position;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=1)]
        public byte[] token;
        
        public GetForecastByPositionRequest() {
        }
        
        public GetForecastByPositionRequest(Position position, byte[] token) {
            this.position = position;
            this.token = token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetForecastByPositionResponse", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetForecastByPositionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public Forecast GetForecastByPositionResult;
        
        public GetForecastByPositionResponse() {
        }
        
        public GetForecastByPositionResponse(Forecast GetForecastByPositionResult) {
            this.GetForecastByPositionResult = GetForecastByPositionResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetForecastByPlant", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetForecastByPlantRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public Plant plant;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=1)]
        public byte[] token;
        
        public GetForecastByPlantRequest() {
        }
        
        public GetForecastByPlantRequest(Plant plant, byte[] token) {
            this.plant = plant;
            this.token = token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetForecastByPlantResponse", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetForecastByPlantResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public Forecast GetForecastByPlantResult;
        
        public GetForecastByPlantResponse() {
        }
        
        public GetForecastByPlantResponse(Forecast GetForecastByPlantResult) {
            this.GetForecastByPlantResult = GetForecastByPlantResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetForecastsByPositions", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetForecastsByPositionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public System.Collections.Generic.List<Position> positions;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=1)]
        public byte[] token;
        
        public GetForecastsByPositionsRequest() {
        }
        
        public GetForecastsByPositionsRequest(System.Collections.Generic.List<Position> positions, byte[] token) {
            this.positions = positions;
            this.token = token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetForecastsByPositionsResponse", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetForecastsByPositionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public System.Collections.Generic.List<Forecast> GetForecastsByPositionsResult;
        
        public GetForecastsByPositionsResponse() {
        }
        
        public GetForecastsByPositionsResponse(System.Collections.Generic.List<Forecast> GetForecastsByPositionsResult) {
            this.GetForecastsByPositionsResult = GetForecastsByPositionsResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetForecastsByPlants", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetForecastsByPlantsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public System.Collections.Generic.List<Plant> plants;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=1)]
        public byte[] token;
        
        public GetForecastsByPlantsRequest() {
        }
        
        public GetForecastsByPlantsRequest(System.Collections.Generic.List<Plant> plants, byte[] token) {
            this.plants = plants;
            this.token = token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetForecastsByPlantsResponse", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetForecastsByPlantsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public System.Collections.Generic.List<Forecast> GetForecastsByPlantsResult;
        
        public GetForecastsByPlantsResponse() {
        }
        
        public GetForecastsByPlantsResponse(System.Collections.Generic.List<Forecast> GetForecastsByPlantsResult) {
            this.GetForecastsByPlantsResult = GetForecastsByPlantsResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestCalculationTimestampByPlant", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetLatestCalculationTimestampByPlantRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public Plant plant;
        
        public GetLatestCalculationTimestampByPlantRequest() {
        }
        
        public GetLatestCalculationTimestampByPlantRequest(Plant plant) {
            this.plant = plant;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestCalculationTimestampByPlantResponse", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetLatestCalculationTimestampByPlantResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public System.Nullable<System.DateTime> GetLatestCalculationTimestampByPlantResult;
        
        public GetLatestCalculationTimestampByPlantResponse() {
        }
        
        public GetLatestCalculationTimestampByPlantResponse(System.Nullable<System.DateTime> GetLatestCalculationTimestampByPlantResult) {
            this.GetLatestCalculationTimestampByPlantResult = GetLatestCalculationTimestampByPlantResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestCalculationTimestampByPosition", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetLatestCalculationTimestampByPositionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public Position position;
        
        public GetLatestCalculationTimestampByPositionRequest() {
        }
        
        public GetLatestCalculationTimestampByPositionRequest(Position position) {
            this.position = position;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestCalculationTimestampByPositionResponse", WrapperNamespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", IsWrapped=true)]
    public class GetLatestCalculationTimestampByPositionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", Order=0)]
        public System.Nullable<System.DateTime> GetLatestCalculationTimestampByPositionResult;
        
        public GetLatestCalculationTimestampByPositionResponse() {
        }
        
        public GetLatestCalculationTimestampByPositionResponse(System.Nullable<System.DateTime> GetLatestCalculationTimestampByPositionResult) {
            this.GetLatestCalculationTimestampByPositionResult = GetLatestCalculationTimestampByPositionResult;
        }
    }
}
