// The service contract of the finances web service (FinancesWebService.asmx), whose generated code
// is gone; written from FinancesWebServiceSoapClient.

namespace Caldazo.Academy.Lib.OreFinances {

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="OreFinances.FinancesWebServiceSoap")]
    public interface FinancesWebServiceSoap {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string HelloWorld();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPurchases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPurchases(long customerId, System.DateTime startDate, System.DateTime endDate);
    }
}
