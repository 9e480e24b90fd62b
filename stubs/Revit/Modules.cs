// Stand-ins for the editor modules and helpers that CmdUniversalEditor hands the selection to (no registry
// serves them, and each editor would outgrow its callers): an editor writes "Class.Method: ids" and
// succeeds only when it was handed at least one element; message boxes write their text.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;

namespace RevitStubs
{
    internal static class EditorLog
    {
        internal static bool Report(string editor, params Element[] elements)
        {
            List<Element> handed = elements.Where(e => e != null).ToList();
            Console.WriteLine(editor + ": " + string.Join(",", handed.Select(e => e.Id)));
            return handed.Count > 0;
        }
    }
}

namespace WelviVio.Controls
{
    public static class HYMessageBox
    {
        public static void Show(string text)
        {
            Console.WriteLine(text);
        }
    }
}

namespace HYView
{
    public enum CmdViewType { Stairs, CarRamp, Ramp, Parapet, Aproll, Hatch, PracticeDimension }

    public static class SwitchView
    {
        public static Result SetUsableView(CmdViewType type, ExternalCommandData commandData)
        {
            return commandData.Application.ActiveUIDocument != null ? Result.Succeeded : Result.Failed;
        }
    }
}

namespace HYCodeBase.WinForm
{
    public class WindowHandle
    {
        public WindowHandle(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }
}

namespace HYArchMethodLibrary.Utils
{
    public class HideWarningAndErroringKit
    {
        public enum HideKitEnum { BesidesMove }

        private readonly List<string> _texts;

        public HideWarningAndErroringKit(List<string> texts, HideKitEnum kind)
        {
            _texts = texts;
        }

        public void OnFailuresProcessing(object sender, FailuresProcessingEventArgs e)
        {
            e.Warnings.RemoveAll(warning => _texts.Exists(warning.Contains));
        }
    }
}

namespace StairsModuleAndEdit.StairsEdit.Common
{
    public class HideWarningKit : HYArchMethodLibrary.Utils.HideWarningAndErroringKit
    {
        public HideWarningKit(string text)
            : base(new List<string> { text }, 0)
        {
        }
    }
}

namespace StairsModuleAndEdit.StairsModel
{
    public class CmdPutElevator
    {
        public static HYCodeBase.WinForm.WindowHandle _hWndRevit;
    }
}

namespace StairsModuleAndEdit.StairsModel.Manage
{
    public class StairsManager
    {
        public StairsManager(ExternalCommandData commandData)
        {
        }

        public bool EditStairs(Group group)
        {
            return RevitStubs.EditorLog.Report("StairsManager.EditStairs", group);
        }
    }
}

namespace StairsModuleAndEdit.HYElevator.Manage
{
    public class ElevatorManger
    {
        public ElevatorManger(ExternalCommandData commandData)
        {
        }

        public bool Edit(FamilyInstance elevator)
        {
            return RevitStubs.EditorLog.Report("ElevatorManger.Edit", elevator);
        }
    }
}

namespace CarRampCreateAndEdit
{
    public class RampManager
    {
        public RampManager(ExternalCommandData commandData)
        {
        }

        public bool Edit(List<Floor> floors)
        {
            return RevitStubs.EditorLog.Report("RampManager.Edit", floors.ToArray());
        }
    }
}

namespace HYRamp.RampDataManager
{
    public class BarrierFreeRampManager
    {
        public BarrierFreeRampManager(ExternalCommandData commandData)
        {
        }

        public bool Edit(Group group)
        {
            return RevitStubs.EditorLog.Report("BarrierFreeRampManager.Edit", group);
        }
    }
}

namespace Parapet.Controller
{
    public class CreateParapetController
    {
        public static HYCodeBase.WinForm.WindowHandle _hWndRevit;

        public CreateParapetController(ExternalCommandData commandData)
        {
        }

        public bool EditParapets(List<Wall> walls)
        {
            return RevitStubs.EditorLog.Report("CreateParapetController.EditParapets", walls.ToArray());
        }
    }
}

namespace Balcony
{
    public class BalconyManager
    {
        public BalconyManager(ExternalCommandData commandData)
        {
        }

        public Result Edit(Group group)
        {
            return RevitStubs.EditorLog.Report("BalconyManager.Edit", group) ? Result.Succeeded : Result.Failed;
        }
    }
}

namespace Aproll
{
    public class AprollDesigner
    {
        public static HYCodeBase.WinForm.WindowHandle _hWndRevit;

        public AprollDesigner(ExternalCommandData commandData)
        {
        }

        public bool EditAproll(FamilyInstance aproll)
        {
            return RevitStubs.EditorLog.Report("AprollDesigner.EditAproll", aproll);
        }
    }
}

namespace Footstep.CreateFootstep
{
    public class FootstepDesigner
    {
        public FootstepDesigner(ExternalCommandData commandData)
        {
        }

        public bool Edit(FamilyInstance footstep)
        {
            return RevitStubs.EditorLog.Report("FootstepDesigner.Edit", footstep);
        }
    }
}

namespace WelviVio.Public.MultilayerFilling
{
    public class FillingManage
    {
        public FillingManage(ExternalCommandData commandData)
        {
        }

        public bool EditExecute(Element element)
        {
            return RevitStubs.EditorLog.Report("FillingManage.EditExecute", element);
        }
    }
}

namespace HYDimensionModel.PracticeDimension
{
    public class PracticeDimCreator
    {
        public PracticeDimCreator(ExternalCommandData commandData)
        {
        }

        public bool Edit(Element element)
        {
            return RevitStubs.EditorLog.Report("PracticeDimCreator.Edit", element);
        }
    }
}
