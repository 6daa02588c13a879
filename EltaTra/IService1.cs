using System.ServiceModel;

namespace EltaTra
{
    // NOTE: If you change the interface name "IService1" here, you must also update the reference to "IService1" in App.config.
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// Both fault types must be declared for clients to receive them as typed faults.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SecurityAgent.UnauthorizedAccessFault))]
        [FaultContract(typeof(SecurityAgent.SecurityFault))]
        void Operation1();

        /// <summary>
        /// ReadSalesOrder can return UnauthorizedAccessFault from the protection aspect, so it must
        /// stay declared here.
        /// </summary>
        [FaultContract(typeof(SecurityAgent.SecurityFault))]
        [OperationContract]
        [FaultContract(typeof(SecurityAgent.UnauthorizedAccessFault))]
        string ReadSalesOrder(string userToken, string salesOrderID);
    }
}
