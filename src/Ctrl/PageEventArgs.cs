using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Dlg;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SELLEZO.p5069_62.Ctrl
{
    /// <summary>
    /// A setup that reports its edits as register writes.
    /// </summary>
    public interface ISetup
    {
        List<UpdateList> GetChanges(bool isForceUpdate = false);
    }

    /// <summary>
    /// A mode setup whose speed charts follow the positions of the position setup.
    /// </summary>
    public interface IModeSetup
    {
        void UpdateChart(List<decimal> position);
    }

    public delegate void PageBackHandler(object sender, PageBackEventArgs e);

    public delegate void SetInfoHandler(object sender, SetInfoEventArgs e);

    /// <summary>
    /// Raised when a page gives up its link; the host goes back to the connection window unless
    /// the status is Normal.
    /// </summary>
    public class PageBackEventArgs : EventArgs
    {
        public enum CommsStatus
        {
            Normal,
            Offline,
        }

        public PageBackEventArgs(CommsStatus status)
        {
            Status = status;
        }

        public CommsStatus Status { get; }
    }

    public class UpdateCultureEventArgs : EventArgs
    {
        public UpdateCultureEventArgs(string language)
        {
            Language = language;
        }

        /// <summary>
        /// Two-letter culture name, e.g. "en" or "ja".
        /// </summary>
        public string Language { get; }
    }

    public class ModeCheckedChangedEventArgs : EventArgs
    {
        public enum ModeType
        {
            Positioning,
            Pushing,
            CycleTime,
        }

        public ModeCheckedChangedEventArgs(ModeType mode, bool needForceUpdate = false)
        {
            Mode = mode;
            NeedForceUpdate = needForceUpdate;
        }

        public ModeType Mode { get; }

        /// <summary>
        /// True when the chart must reload its values from the register image.
        /// </summary>
        public bool NeedForceUpdate { get; }
    }

    public class PositionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// [0] origin, [1] end, [2] middle when the setup has one (mm).
        /// </summary>
        public List<decimal> PositionList { get; set; } = new List<decimal>();
    }

    public class SetInfoEventArgs : EventArgs
    {
        public SetInfoEventArgs(string title, string info)
        {
            Title = title;
            Info = info;
        }

        public string Title { get; }

        /// <summary>
        /// Help text of the row (HTML allowed).
        /// </summary>
        public string Info { get; }
    }

    public class ChangePageEventArgs : EventArgs
    {
        public ChangePageEventArgs(DlgMain.Page page, DlgMain.Command command)
        {
            Page = page;
            Command = command;
        }

        public DlgMain.Page Page { get; }

        public DlgMain.Command Command { get; }
    }

    /// <summary>
    /// Points of the position picture that the callout lines of a position setup point at.
    /// </summary>
    public class PositionImage
    {
        public Point OriginPoint { get; set; }

        public Point EndPoint { get; set; }

        public Point PushToOriginPoint { get; set; }

        public Point PushToEndPoint { get; set; }

        public Point MiddlePoint { get; set; }
    }
}
