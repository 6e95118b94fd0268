namespace GalviTec.NET.LicenseService {


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://jalrirel.net/", ConfigurationName="LicenseService.IClientService")]
    internal interface IClientService {
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/CertifyUser", ReplyAction="http://jalrirel.net/IClientService/CertifyUserResponse")]
        string CertifyUser(string productCode, string licenseCode, string macAddress, string machineName, string accountName);

        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/CertifyUser", ReplyAction="http://jalrirel.net/IClientService/CertifyUserResponse")]
        System.Threading.Tasks.Task<string> CertifyUserAsync(string productCode, string licenseCode, string macAddress, string machineName, string accountName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/CertifyUserEx", ReplyAction="http://jalrirel.net/IClientService/CertifyUserExResponse")]
        string CertifyUserEx(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/CertifyUserEx", ReplyAction="http://jalrirel.net/IClientService/CertifyUserExResponse")]
        System.Threading.Tasks.Task<string> CertifyUserExAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/CertifyUserV2", ReplyAction="http://jalrirel.net/IClientService/CertifyUserV2Response")]
        string CertifyUserV2(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/CertifyUserV2", ReplyAction="http://jalrirel.net/IClientService/CertifyUserV2Response")]
        System.Threading.Tasks.Task<string> CertifyUserV2Async(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/CertifyUserV3", ReplyAction="http://jalrirel.net/IClientService/CertifyUserV3Response")]
        string CertifyUserV3(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/CertifyUserV3", ReplyAction="http://jalrirel.net/IClientService/CertifyUserV3Response")]
        System.Threading.Tasks.Task<string> CertifyUserV3Async(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetServerTime", ReplyAction="http://jalrirel.net/IClientService/GetServerTimeResponse")]
        string GetServerTime();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetServerTime", ReplyAction="http://jalrirel.net/IClientService/GetServerTimeResponse")]
        System.Threading.Tasks.Task<string> GetServerTimeAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLicenseToken", ReplyAction="http://jalrirel.net/IClientService/GetLicenseTokenResponse")]
        string GetLicenseToken(string LicenseCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLicenseToken", ReplyAction="http://jalrirel.net/IClientService/GetLicenseTokenResponse")]
        System.Threading.Tasks.Task<string> GetLicenseTokenAsync(string LicenseCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetVIZWingLicenseToken", ReplyAction="http://jalrirel.net/IClientService/GetVIZWingLicenseTokenResponse")]
        string GetVIZWingLicenseToken(string LicenseCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetVIZWingLicenseToken", ReplyAction="http://jalrirel.net/IClientService/GetVIZWingLicenseTokenResponse")]
        System.Threading.Tasks.Task<string> GetVIZWingLicenseTokenAsync(string LicenseCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCode", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCodeResponse")]
        string GetTrialLicenseCode(string CompanyName, string Email, string Phone, string UserName, string ProductId, string MacAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCode", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCodeResponse")]
        System.Threading.Tasks.Task<string> GetTrialLicenseCodeAsync(string CompanyName, string Email, string Phone, string UserName, string ProductId, string MacAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCodeV2", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCodeV2Response")]
        string GetTrialLicenseCodeV2(string CompanyName, string Email, string Phone, string UserName, string ProductId, string MacAddress, string HostName, string MVERSION);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCodeV2", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCodeV2Response")]
        System.Threading.Tasks.Task<string> GetTrialLicenseCodeV2Async(string CompanyName, string Email, string Phone, string UserName, string ProductId, string MacAddress, string HostName, string MVERSION);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCodeV3", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCodeV3Response")]
        string GetTrialLicenseCodeV3(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCodeV3", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCodeV3Response")]
        System.Threading.Tasks.Task<string> GetTrialLicenseCodeV3Async(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCodeV4", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCodeV4Response")]
        string GetTrialLicenseCodeV4(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCodeV4", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCodeV4Response")]
        System.Threading.Tasks.Task<string> GetTrialLicenseCodeV4Async(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCheck", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCheckResponse")]
        string GetTrialLicenseCheck(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetTrialLicenseCheck", ReplyAction="http://jalrirel.net/IClientService/GetTrialLicenseCheckResponse")]
        System.Threading.Tasks.Task<string> GetTrialLicenseCheckAsync(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLicenseCode", ReplyAction="http://jalrirel.net/IClientService/GetLicenseCodeResponse")]
        string GetLicenseCode(string ProductId, string MacAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLicenseCode", ReplyAction="http://jalrirel.net/IClientService/GetLicenseCodeResponse")]
        System.Threading.Tasks.Task<string> GetLicenseCodeAsync(string ProductId, string MacAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLicenseCodeV2", ReplyAction="http://jalrirel.net/IClientService/GetLicenseCodeV2Response")]
        string GetLicenseCodeV2(string ProductId, string MacAddress, string HostName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLicenseCodeV2", ReplyAction="http://jalrirel.net/IClientService/GetLicenseCodeV2Response")]
        System.Threading.Tasks.Task<string> GetLicenseCodeV2Async(string ProductId, string MacAddress, string HostName);

        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetVIZWingLicenseCode", ReplyAction="http://jalrirel.net/IClientService/GetVIZWingLicenseCodeResponse")]
        string GetVIZWingLicenseCode(string VIZWingKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetVIZWingLicenseCode", ReplyAction="http://jalrirel.net/IClientService/GetVIZWingLicenseCodeResponse")]
        System.Threading.Tasks.Task<string> GetVIZWingLicenseCodeAsync(string VIZWingKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetAutoLicenseCode", ReplyAction="http://jalrirel.net/IClientService/GetAutoLicenseCodeResponse")]
        string GetAutoLicenseCode(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetAutoLicenseCode", ReplyAction="http://jalrirel.net/IClientService/GetAutoLicenseCodeResponse")]
        System.Threading.Tasks.Task<string> GetAutoLicenseCodeAsync(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLastError", ReplyAction="http://jalrirel.net/IClientService/GetLastErrorResponse")]
        string GetLastError();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLastError", ReplyAction="http://jalrirel.net/IClientService/GetLastErrorResponse")]
        System.Threading.Tasks.Task<string> GetLastErrorAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLicenseDateInfo", ReplyAction="http://jalrirel.net/IClientService/GetLicenseDateInfoResponse")]
        string GetLicenseDateInfo(string LicenseCode, string ProductId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetLicenseDateInfo", ReplyAction="http://jalrirel.net/IClientService/GetLicenseDateInfoResponse")]
        System.Threading.Tasks.Task<string> GetLicenseDateInfoAsync(string LicenseCode, string ProductId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/ReturnLicenseHardware", ReplyAction="http://jalrirel.net/IClientService/ReturnLicenseHardwareResponse")]
        string ReturnLicenseHardware(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/ReturnLicenseHardware", ReplyAction="http://jalrirel.net/IClientService/ReturnLicenseHardwareResponse")]
        System.Threading.Tasks.Task<string> ReturnLicenseHardwareAsync(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetReturnLicenseList", ReplyAction="http://jalrirel.net/IClientService/GetReturnLicenseListResponse")]
        string GetReturnLicenseList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetReturnLicenseList", ReplyAction="http://jalrirel.net/IClientService/GetReturnLicenseListResponse")]
        System.Threading.Tasks.Task<string> GetReturnLicenseListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/AddExecutionLog", ReplyAction="http://jalrirel.net/IClientService/AddExecutionLogResponse")]
        int AddExecutionLog(string LicenseCode, string MacAddress, string MachineName, string MachineIp, string AccountName, string AppPlatform, string AppVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/AddExecutionLog", ReplyAction="http://jalrirel.net/IClientService/AddExecutionLogResponse")]
        System.Threading.Tasks.Task<int> AddExecutionLogAsync(string LicenseCode, string MacAddress, string MachineName, string MachineIp, string AccountName, string AppPlatform, string AppVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/AddVIZWingExecutionLog", ReplyAction="http://jalrirel.net/IClientService/AddVIZWingExecutionLogResponse")]
        int AddVIZWingExecutionLog(string LicenseCode, string VIZWingKey, string MachineName, string MachineIp, string AccountName, string AppPlatform, string AppVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/AddVIZWingExecutionLog", ReplyAction="http://jalrirel.net/IClientService/AddVIZWingExecutionLogResponse")]
        System.Threading.Tasks.Task<int> AddVIZWingExecutionLogAsync(string LicenseCode, string VIZWingKey, string MachineName, string MachineIp, string AccountName, string AppPlatform, string AppVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/InsertMenuHistory", ReplyAction="http://jalrirel.net/IClientService/InsertMenuHistoryResponse")]
        string InsertMenuHistory(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/InsertMenuHistory", ReplyAction="http://jalrirel.net/IClientService/InsertMenuHistoryResponse")]
        System.Threading.Tasks.Task<string> InsertMenuHistoryAsync(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetMenuHistory", ReplyAction="http://jalrirel.net/IClientService/GetMenuHistoryResponse")]
        System.Data.DataSet GetMenuHistory(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetMenuHistory", ReplyAction="http://jalrirel.net/IClientService/GetMenuHistoryResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetMenuHistoryAsync(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/SetClientSystemInformation", ReplyAction="http://jalrirel.net/IClientService/SetClientSystemInformationResponse")]
        string SetClientSystemInformation(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/SetClientSystemInformation", ReplyAction="http://jalrirel.net/IClientService/SetClientSystemInformationResponse")]
        System.Threading.Tasks.Task<string> SetClientSystemInformationAsync(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetClientSystemInformationList", ReplyAction="http://jalrirel.net/IClientService/GetClientSystemInformationListResponse")]
        string GetClientSystemInformationList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/GetClientSystemInformationList", ReplyAction="http://jalrirel.net/IClientService/GetClientSystemInformationListResponse")]
        System.Threading.Tasks.Task<string> GetClientSystemInformationListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/ProcExecuteDataSet", ReplyAction="http://jalrirel.net/IClientService/ProcExecuteDataSetResponse")]
        string ProcExecuteDataSet(string Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jalrirel.net/IClientService/ProcExecuteDataSet", ReplyAction="http://jalrirel.net/IClientService/ProcExecuteDataSetResponse")]
        System.Threading.Tasks.Task<string> ProcExecuteDataSetAsync(string Data);
    }
}
