using System;
using System.ServiceModel;
using SecurityAgent;

namespace EltaTra
{
    // NOTE: If you change the class name "Service1" here, you must also update the reference to "Service1" in App.config.
    public class Service1 : IService1
    {
        public void Operation1()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Index 1 selects salesOrderID, so access is checked on "SOR:" plus the trimmed order ID
        /// with the userToken in position 0.
        /// </summary>
        [ObjectProtectionAttribute(ObjectIDParameter = 1, ObjectOperation = "READ", ObjectPrefix="SOR:")]
        public string ReadSalesOrder(string userToken, string salesOrderID)
        {
            return "SalesOrder Read";
        }
    }
}
