/*
 * Lazily creates one factory and maps each recorder type to a single shared recorder instance.
 * Init must run before GetRecorder returns anything. Init clears the map and fills it with a text
 * recorder and an RTK recorder, so calling it again replaces both with new instances. GetRecorder
 * returns null for any type that is not mapped.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Enum;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Context
{
    /// <summary>
    /// 记录器工厂
    /// </summary>
    public class RecorderFactory
    {
        private static RecorderFactory instance;

        public static RecorderFactory GetInstance()
        {
            if (instance == null)
            {
                instance = new RecorderFactory();
            }
            return instance;
        }

        /// <summary>
        /// The map is public, so callers can add or replace recorders directly after Init.
        /// </summary>
        public Dictionary<RecorderType, AbsRecorder> recorderDic = new Dictionary<RecorderType, AbsRecorder>();
        private RecorderFactory()
        {
            
        }

        /// <summary>
        /// 初始化记录器工厂
        /// </summary>
        public void Init()
        {
            recorderDic.Clear();
            //记录器添加
            recorderDic.Add(RecorderType.Common_Recorder, new TextRecorder());
            recorderDic.Add(RecorderType.RTK_Recorder, new RTKRecorder());
        }

        /// <summary>
        ///获取记录器
        /// </summary>
        /// <param name="recorderType"></param>
        /// <returns></returns>
        public AbsRecorder GetRecorder(RecorderType recorderType)
        {
            if(recorderDic.ContainsKey( recorderType ))
            {
                return recorderDic[recorderType];
            }
            return null;
        }
    }
}
