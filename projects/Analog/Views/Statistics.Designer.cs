namespace Analog.Views {


    partial class Statistics
    {
        public enum Column
        {
            D1_A = 1,
            S1_A ,
            L1_A ,
            D2_A ,
            S2_A ,
            L2_A ,

            D1_B ,
            S1_B ,
            L1_B ,
            D2_B ,
            S2_B ,
            L2_B ,

            D1_C ,
            S1_C ,
            L1_C ,
            D2_C ,
            S2_C ,
            L2_C ,

            D1_D ,
            S1_D ,
            L1_D ,
            D2_D ,
            S2_D ,
            L2_D ,

            D1_E ,
            S1_E ,
            L1_E ,
            D2_E ,
            S2_E ,
            L2_E ,

            D1_F ,
            S1_F ,
            L1_F ,
            D2_F ,
            S2_F ,
            L2_F ,

            D1_G ,
            S1_G ,
            L1_G ,
            D2_G ,
            S2_G ,
            L2_G,

            D1_H ,
            S1_H ,
            L1_H ,
            D2_H ,
            S2_H ,
            L2_H ,

            D1_I ,
            S1_I ,
            L1_I ,
            D2_I ,
            S2_I ,
            L2_I ,

            D1_J ,
            S1_J ,
            L1_J ,
            D2_J ,
            S2_J ,
            L2_J ,

            D1_K ,
            S1_K ,
            L1_K ,
            D2_K ,
            S2_K ,
            L2_K ,

            D1_L ,
            S1_L ,
            L1_L ,
            D2_L ,
            S2_L ,
            L2_L ,

            MathOperation,
        };

        /*****************************************************/
        // Set the Standard Deviation and Mean Values Callback
        // Cross Thread Operation for SetStatDataCallback()
        delegate void SetStatDataCallback(Analog.Generic.StatsClass sc_A,
                                          Analog.Generic.StatsClass sc_B,
                                          Analog.Generic.StatsClass sc_C,
                                          Analog.Generic.StatsClass sc_D);

        // Cross Thread Operation for SetStatDataCallback() 
        delegate void SetStatDataMultiSlotCallback(Analog.Generic.StatsClass sc_A,
                                                   Analog.Generic.StatsClass sc_B,
                                                   Analog.Generic.StatsClass sc_C);

        /*****************************************************/
        // Update the Standard Deviation and Mean Values Callback
        // Update_SD_Mean_A() Callback Operation
        delegate void Update_SD_Mean_A_Callback(Analog.Generic.StatsClass sc_A);
        delegate void Update_SD_Mean_B_Callback(Analog.Generic.StatsClass sc_B);
    }

    class Templatesource26
    {
    }

    public partial class Statistics : MetroFramework.Forms.MetroForm
    {
        private static string INTERNAL_ONLY_KEY = "YOUR-INTERNAL-KEY";

        /******************** Singleton Class START************************/
        // Defining a static variable to hold the instance
        private static readonly Statistics m_instance = new Statistics();

        /******************** Singleton Class END************************/
    }
    class TemplatesourceStatisticsThread
    {
    }

    class TemplatesourceStatisticsUI
    {
    }

    class TemplatesourceStatistics
    {
    }

    class Templatesource22
    {
    }
}
