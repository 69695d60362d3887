/*
 * Stores one set of statistics: maximum, minimum, standard deviation, average and SNR for X1, X2,
 * L1, Y1, Y2 and L2, their SUM variants, two angles, sensitivity, offset, an overall SNR and a
 * raw-data string. The class only stores values and neither computes nor checks them. Consistency,
 * for example Min_X1 not exceeding Max_X1, is left to whoever fills it.
 */
namespace Analog.Generic
{
    public class StatsClass
    {
        public double Max_X1 { get; set; }
        public double Max_X2 { get; set; }
        public double Max_L1 { get; set; }
        public double Max_Y1 { get; set; }
        public double Max_Y2 { get; set; }
        public double Max_L2 { get; set; }
       
       

        public double Min_X1 { get; set; }
        public double Min_X2 { get; set; }
        public double Min_L1 { get; set; }
        public double Min_Y1 { get; set; }
        public double Min_Y2 { get; set; }
        public double Min_L2 { get; set; }

        public double SD_X1 { get; set; }
        public double SD_X2 { get; set; }
        public double SD_L1 { get; set; }
        public double SD_Y1 { get; set; }
        public double SD_Y2 { get; set; }
        public double SD_L2 { get; set; }
        /// <summary>
        /// SD_I and SD_DI have no Max, Min, Avg or SNR counterparts, unlike the six per-axis
        /// groups.
        /// </summary>
        public double SD_SUM { get; set; }
        public double MIN_SUM { get; set; }
        public double MAX_SUM { get; set; }
        public double SD_I { get; set; }
        public double SD_DI { get; set; }

        public double Avg_X1 { get; set; }
        public double Avg_X2 { get; set; }
        public double Avg_L1 { get; set; }
        public double Avg_Y1 { get; set; }
        public double Avg_Y2 { get; set; }
        public double Avg_L2 { get; set; }
        public double AVG_SUM { get; set; }

        public double SNR_X1 { get; set; }
        public double SNR_X2 { get; set; }
        public double SNR_L1 { get; set; }
        public double SNR_Y1 { get; set; }
        public double SNR_Y2 { get; set; }
        public double SNR_L2 { get; set; }
        public double SNR_SUM { get; set; }

        public double X_Angle { get; set; }
        public double Y_Angle { get; set; }

        public double Sensitivity { get; set; }
        public double Offset { get; set; }

        public double SNR { get; set; }

        public string Sts_Raw_Data { get; set; }

        /// <summary>
        /// Every numeric property is set to 0, which matches the double default. The assignment
        /// that changes behavior is Sts_Raw_Data, which would otherwise be null; after construction
        /// its Length can be read without a null check.
        /// </summary>
        public StatsClass()
        {
            Max_X1 = 0;
            Max_X2 = 0;
            Max_L1 = 0;
            Max_Y1 = 0;
            Max_Y2 = 0;
            Max_L2 = 0;

            Min_X1 = 0;
            Min_X2 = 0;
            Min_L1 = 0;
            Min_Y1 = 0;
            Min_Y2 = 0;
            Min_L2 = 0;

            MAX_SUM = 0;
            MIN_SUM = 0;

            SD_X1 = 0;
            SD_X2 = 0;
            SD_L1 = 0;
            SD_Y1 = 0;
            SD_Y2 = 0;
            SD_L2 = 0;

            SD_I = 0;
            SD_SUM = 0;
            SD_DI = 0;
            

            Avg_X1 = 0;
            Avg_X2 = 0;
            Avg_Y1 = 0;
            Avg_Y2 = 0;
            Avg_L1 = 0;
            Avg_L2 = 0;
            AVG_SUM = 0;

            SNR_X1 = 0;
            SNR_X2 = 0;
            SNR_L1 = 0;
            SNR_Y1 = 0;
            SNR_Y2 = 0;
            SNR_L2 = 0;
            SNR_SUM = 0;

            X_Angle = 0;
            Y_Angle = 0;

            Sensitivity = 0;
            Offset = 0;
            SNR = 0;

            Sts_Raw_Data = "";



           

        }
    }
}
