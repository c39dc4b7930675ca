/*
 * Builds a static registry of sensor options by reflection. SearchSensor creates an instance of
 * every type in ISensor's assembly that implements ISensor, stores its GetSensorOption result
 * keyed by Model, and returns the model names. GetSensorOption reads from that registry, so it
 * returns null for every name until SearchSensor has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Core.Modular.ZalneTec.Context
{
    public class ZalneTecUtils
    {
        static Type ClassType = typeof(ISensor);

        private static Dictionary<string, ZalneTecOption> SensorOptionDict = new Dictionary<string, ZalneTecOption>();

        /// <summary>
        /// 查找ISensor所在程序集中所有实现了ISensor接口的类型，并将其配置添加到SensorOptionDict字典中
        /// </summary>
        /// <returns>字符串类型的列表，包含了找到的所有传感器配置的型号名称</returns>
        public static List<string> SearchSensor()
        {
            // Clearing first lets a repeated search rebuild the registry instead of failing on
            // keys added by the previous run.
            SensorOptionDict.Clear ();
            // 查找ISensor所在程序集中所有实现了ISensor接口的类型，并添加到SensorOptionDict字典中
            foreach (Type item in typeof(ISensor).Assembly.GetTypes())
            {
                foreach (Type interfaceType in item.GetInterfaces())
                {
                    if (interfaceType.FullName == ClassType.FullName)
                    {
                        // Each matching type needs a public parameterless constructor and must not
                        // be abstract, or Activator.CreateInstance throws.
                        ZalneTecOption sensorOption = (Activator.CreateInstance(item) as ISensor).GetSensorOption();
                        try
                        {
                            SensorOptionDict.Add(sensorOption.Model, sensorOption);
                        }
                        catch (Exception)
                        {
                            // A Model that is already registered, or a null Model, makes Add
                            // throw, and this exception ends the search. The entries added before
                            // it stay in the dictionary.
                            throw new Exception("已经存在一个名为" + sensorOption.Model + "的模式");
                        }
                    }
                }
            }
            List<string> list = new List<string>();
            for (int i = 0; i < SensorOptionDict.Count; i++)
            {
                list.Add(SensorOptionDict.ElementAt(i).Key);
            }

            return list;
        }

        /// <summary>
        /// 按型号名称获取传感器配置
        /// </summary>
        /// <param name="modelName">型号名称</param>
        /// <returns>对应的传感器配置，找不到时返回null</returns>
        public static ZalneTecOption GetSensorOption(string modelName)
        {
            // 如果模型名称不为空且SensorOptionDict字典中包含该模型名称
            if (modelName != null && SensorOptionDict.ContainsKey(modelName))
            {
                // 返回对应模型名称的值
                return SensorOptionDict[modelName];
            }

            // 如果模型名称为空或SensorOptionDict字典中不包含该模型名称，返回null
            return null;
        }
    }
}
