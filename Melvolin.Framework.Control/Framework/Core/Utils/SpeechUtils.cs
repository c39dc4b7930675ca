/*
 * Speaks text aloud through System.Speech. Speech stores the phrase and starts a new foreground
 * thread for each call, so the process stays alive until speaking ends. The public parameterless
 * SpeechTh speaks the last stored phrase on the caller's thread.
 */
using System;
using System.Linq;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// 语音工具类
    /// </summary>
    public class SpeechUtils
    {
        /// <summary>
        /// 播报词汇
        /// </summary>
        private static String s_phrase;

        /// <summary>
        /// 语音播报
        /// </summary>
        /// <param name="phrase"></param>
        public static void Speech(String phrase)
        {
            // The field keeps the latest phrase; the thread receives its own phrase directly.
            s_phrase = phrase;
            System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(() => SpeechTh(phrase)))
            {
                IsBackground = false
            };
            th.Start();
        }
        /// <summary>
        /// 开新一个线程  利用windows自带的语音类播报
        /// </summary>
        public static void SpeechTh()
        {
            SpeechTh(s_phrase);
        }

        private static void SpeechTh(String phrase)
        {
            var synthesizer = new System.Speech.Synthesis.SpeechSynthesizer();
            // The voice is the first one installed for the culture of the current keyboard input
            // language. With none, the default voice says "Unsupported Language"; with a disabled
            // one it says "Voice Disabled" instead of the phrase.
            var currentCulture = System.Windows.Forms.InputLanguage.CurrentInputLanguage.Culture;
            var installVoice = synthesizer.GetInstalledVoices(currentCulture).FirstOrDefault();
            if (installVoice == null)
            {
                phrase = "Unsupported Language";
            }
            else
            {
                if (!installVoice.Enabled)
                {
                    phrase = "Voice Disabled";
                }
                else
                {
                    //使用语音库中选定的现有语音来配置合成器。
                    synthesizer.SelectVoice(installVoice.VoiceInfo.Name);
                }
            }
            // Failures while speaking are swallowed, so callers get no error.
            try
            {
                //windows根据现有的语音播报
                synthesizer.Speak(phrase);
            }
            catch
            {
            }
        }
    }
}
