/*
 * Keeps one process-wide list of bridges, built in the private constructor with a single UART
 * bridge from BridgeFactory, and tracks which bridge is active. Choosing a bridge by name passes
 * it to the ADPD, ADXL, EDA and BIA RegisterClass singletons, so their register traffic goes
 * through it. m_lock guards the active bridge in the getter, ConnectBridge and DisconnectBridge.
 * C# lock is re-entrant, so the nested locks that GetBridge and DisconnectBridge take inside
 * ConnectBridge do not deadlock.
 */
using System.Collections.Generic;
using Analog.ASICBridge;
using Analog.Register;
using Analog.ASICBridge.UartBridge;

namespace UARTBridge.BridgeImporter
{
    public sealed class BridgeMEFHandler
    {
        private static readonly BridgeMEFHandler m_instance = new BridgeMEFHandler();
        private IASICBridgeInterface m_activeBridge;
        private IList<IASICBridgeInterface> m_bridgeList;
        private RegisterClass m_registerClass = RegisterClass.ADPDRegInstance;
        private RegisterClass m_registerClassADXL = RegisterClass.ADXLRegInstance;
        private RegisterClass m_registerClassEDA = RegisterClass.EDARegInstance;
        private RegisterClass m_registerClassBIA = RegisterClass.BIARegInstance;
        private readonly object m_lock = new object();

        private BridgeMEFHandler()
        {
            m_bridgeList = new List<IASICBridgeInterface>();

            IASICBridgeInterface UartBridge = BridgeFactory.CreateBridge("UART Bridge");

            m_bridgeList.Add(UartBridge);
        }


        public static BridgeMEFHandler Instance
        {
            get { return m_instance; }
        }

        public IASICBridgeInterface ActiveBridge
        {
            get
            {
                lock (m_lock)
                {
                    return m_activeBridge;
                }
            }
        }

        /// <summary>
        /// Returns the first bridge whose Query(BridgeName) result exactly equals name, or null if
        /// none matches.
        /// </summary>
        private IASICBridgeInterface GetBridge(string name)
        {
            lock (m_lock)
            {
                foreach (IASICBridgeInterface bridge in m_bridgeList)
                {
                    string bridgename = (string)bridge.Query(QueryEnum.BridgeName);
                    if (bridgename == name)
                        return bridge;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike ConnectBridge, this neither disconnects the previous bridge nor checks for null,
        /// and it takes no lock for the assignment. An unknown name clears the active bridge and
        /// passes null to all four register classes.
        /// </summary>
        public void SetActiveBridge(string bridgename)
        {
            m_activeBridge = GetBridge(bridgename);
            m_registerClass.SetBridgeInst(m_activeBridge);
            m_registerClassADXL.SetBridgeInst(m_activeBridge);
            m_registerClassEDA.SetBridgeInst(m_activeBridge);
            m_registerClassBIA.SetBridgeInst(m_activeBridge);
        }

        /// <summary>
        /// Only selects the bridge and passes it to the register classes; it never calls
        /// Config(Connect). With an unknown name, the previous bridge is still disconnected first,
        /// and the method then returns false with no active bridge.
        /// </summary>
        public bool ConnectBridge(string bridgename)
        {
            lock (m_lock)
            {
                if (m_activeBridge != null)
                    DisconnectBridge();

                m_activeBridge = GetBridge(bridgename);
                if (m_activeBridge != null)
                {
                    m_registerClass.SetBridgeInst(m_activeBridge);
                    m_registerClassADXL.SetBridgeInst(m_activeBridge);
                    m_registerClassEDA.SetBridgeInst(m_activeBridge);
                    m_registerClassBIA.SetBridgeInst(m_activeBridge);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public bool DisconnectBridge()
        {
            lock (m_lock)
            {
                if (m_activeBridge == null)
                    return false;

                // The active bridge is cleared only when its Disconnect config succeeds; otherwise
                // it stays active and false is returned.
                if (m_activeBridge.Config(ConfigEnum.Disconnect))
                {
                    m_activeBridge = null;
                    return true;
                }
            }
            return false;
        }
    }
}
