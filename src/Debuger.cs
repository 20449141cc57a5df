/*
 * Colored, category-tagged wrapper around Unity's console. Log and LogError take an optional
 * leading LogType followed by any values. They drop the call if that category is not enabled in
 * the static mask. Otherwise they join the values with commas inside a rich-text color tag with a
 * bracketed prefix. The two methods differ only in the Unity log call they end with.
 */
using System;
using System.Text;
using UnityEngine;

public static class Debuger
{
    /// <summary>
    /// Flags values with one bit each, so categories can be combined into the enabled mask.
    /// </summary>
    [Flags]
    public enum LogType
    {
        eDLI_MVC = 0x01,
        eDLI_Network = 0x02,
        eDLI_SDK = 0x04,
        eDLI_Default = 0x08,
        eDLI_Common = 0x10,
    }
    static LogType m_eLogInfo ;

	static Debuger ()
    {
		// All five categories are enabled, so the mask filters nothing by type.
		m_eLogInfo = LogType.eDLI_MVC | LogType.eDLI_Network | LogType.eDLI_SDK | LogType.eDLI_Default | LogType.eDLI_Common;
    }

    /// <summary>
    /// Master switch: when false, both methods return before formatting anything.
    /// </summary>
    static bool m_bDebug = true;

	public static void Log (params object[] _args)
    {
        if (_args == null)
        {
            return;
        }

        if (!m_bDebug)
        {
            return;
        }

        LogType _type = LogType.eDLI_Default;
        int _startIndex = 0;
        // Only the first argument is checked for a LogType; one found later in the list is printed
        // as text. Without a leading LogType the call counts as eDLI_Default, shown white with no
        // tag.
        if (_args.Length >= 1 && _args[0] is LogType)
        {
            _type = (LogType)_args[0];
            _startIndex = 1;
        }

        // Every bit of the given type must be enabled, so a combined value such as eDLI_MVC |
        // eDLI_SDK passes only if both bits are on.
        if ((m_eLogInfo & _type) != _type)
        {
            return;
        }

        string _tag = string.Empty;
        string _color = "white";
        // Only single categories get a tag; a combined value or eDLI_Default falls through to
        // white with an empty tag.
        switch (_type)
        {
            case LogType.eDLI_MVC:
                {
                    _tag = "[MVC] ";
                    _color = "yellow";
                }
                break;
            case LogType.eDLI_Network:
                {
                    _tag = "[NET] ";
                    _color = "#00ff00";
                }
                break;
            case LogType.eDLI_SDK:
                {
                    _tag = "[SDK] ";
                    _color = "red";
                }
                break;
            case LogType.eDLI_Common:
                {
                    _tag = "[COMM] ";
                    _color = "skyblue";
                }
                break;
            default:
                break;
        }

        StringBuilder _sb = new StringBuilder();

        // Example: Log(eDLI_Network, "id", null, 5) yields <color=#00ff00>[NET] id, null,
        // 5</color>.
        for (int i = _startIndex; i < _args.Length; ++i)
        {
            if (_args[i] == null)
            {
                _sb.Append("null");
            }
            else
            {
                _sb.Append(_args[i].ToString());
            }

            // A separator follows every value except the last; a call with only a LogType prints
            // just the tag.
            if (i != _args.Length - 1)
            {
                _sb.Append(", ");
            }
        }

        string _log = "<color=" + _color + ">" + _tag + _sb.ToString() + "</color>";
        UnityEngine.Debug.Log(_log);
    }

	/// <summary>
	/// Same filtering and formatting as Log, but written to Unity's error log.
	/// </summary>
	public static void LogError (params object[] _args)
    {
        if (_args == null)
        {
            return;
        }

        if (!m_bDebug)
        {
            return;
        }

        LogType _type = LogType.eDLI_Default;
        int _startIndex = 0;
        if (_args.Length >= 1 && _args[0] is LogType)
        {
            _type = (LogType)_args[0];
            _startIndex = 1;
        }

        if ((m_eLogInfo & _type) != _type)
        {
            return;
        }

        string _tag = string.Empty;
        string _color = "white";
        switch (_type)
        {
            case LogType.eDLI_MVC:
                {
                    _tag = "[MVC] ";
                    _color = "yellow";
                }
                break;
            case LogType.eDLI_Network:
                {
                    _tag = "[NET] ";
                    _color = "#00ff00";
                }
                break;
            case LogType.eDLI_SDK:
                {
                    _tag = "[SDK] ";
                    _color = "red";
                }
                break;
            case LogType.eDLI_Common:
                {
                    _tag = "[COMM] ";
                    _color = "skyblue";
                }
                break;
            default:
                break;
        }

        StringBuilder _sb = new StringBuilder();

        for (int i = _startIndex; i < _args.Length; ++i)
        {
            if (_args[i] == null)
            {
                _sb.Append("null");
            }
            else
            {
                _sb.Append(_args[i].ToString());
            }

            if (i != _args.Length - 1)
            {
                _sb.Append(", ");
            }
        }

        string _log = "<color=" + _color + ">" + _tag + _sb.ToString() + "</color>";
        UnityEngine.Debug.LogError(_log);
    }
}
