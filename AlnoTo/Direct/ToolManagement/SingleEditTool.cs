/*
 * Passes tool row values to the serialized client backend or to SingleEditToolDLL, chosen by
 * Config.HMIClientMode on each call. There is a separate method for each value type, so integers,
 * unsigned integers, doubles and strings reach the backend without conversion. Each method returns
 * the backend's int result unchanged.
 */
namespace AlnoTo.Direct.ToolManagement
{
    /// <summary>
    /// Tool table data transfer class and methods
    /// </summary>
    public class SingleEditTool
    {
        public static int testToolRow_dataInt(int dataId, int data)
        {
            if(Config.HMIClientMode)
            {
                return SingleEditToolSerialize.testToolRow_dataInt(dataId, data);
            }
            else
            {
                return SingleEditToolDLL.testToolRow_dataInt(dataId, data);
            }
        }
        public static int testToolRow_dataUInt(int dataId, uint data)
        {
            if (Config.HMIClientMode)
            {
                return SingleEditToolSerialize.testToolRow_dataUInt(dataId, data);
            }
            else
            {
                return SingleEditToolDLL.testToolRow_dataUInt(dataId, data);
            }
        }
        /// <summary>
        /// The only reader here. It takes just the data id and returns the backend's int directly,
        /// not through a ref argument.
        /// </summary>
        public static int gettestToolRow_dataInt(int dataId)
        {
            if (Config.HMIClientMode)
            {
                return SingleEditToolSerialize.gettestToolRow_dataInt(dataId);
            }
            else
            {
                return SingleEditToolDLL.gettestToolRow_dataInt(dataId);
            }
        }
        public static int testToolRow_dataDouble(int dataId, double data)
        {
            if (Config.HMIClientMode)
            {
                return SingleEditToolSerialize.testToolRow_dataDouble(dataId, data);
            }
            else
            {
                return SingleEditToolDLL.testToolRow_dataDouble(dataId, data);
            }
        }

        /// <summary>
        /// Unlike the other setters it takes no data id, so the string is passed without a field
        /// selector.
        /// </summary>
        public static int testToolRow_dataString(string data)
        {
            if (Config.HMIClientMode)
            {
                return SingleEditToolSerialize.testToolRow_dataString(data);
            }
            else
            {
                return SingleEditToolDLL.testToolRow_dataString(data);
            }
        }

    }
}
