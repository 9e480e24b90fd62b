/*
 * Drives CmdUniversalEditor through Program.Build, with stub editors and message boxes that write
 * to the console. Each case compares what was printed, with lines joined by '|', followed by the
 * Result. The cases check that each sign reaches its editor, that refusals print their message,
 * that no warning text stays hidden after an edit, and that a nested group is refused.
 */
using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace UniversalEditor.Tests
{
    public class CmdUniversalEditorTests
    {
        // What the command writes, its lines joined by '|', then the Result it returns.
        private static string Run(ExternalCommandData data)
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            string message = "";
            Result result = new CmdUniversalEditor().Execute(data, ref message, new ElementSet());
            // For one tagged floor this gives "RampManager.Edit: 1|Succeeded".
            return output.ToString().Replace(Environment.NewLine, "|") + result;
        }

        private static string Run(string args)
        {
            return Run(Program.Build(args.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
        }

        [Theory]
        [InlineData("Group:Stairs", "StairsManager.EditStairs")]
        [InlineData("Floor:Ramp", "RampManager.Edit")]
        [InlineData("Group:RampTwoColor", "BarrierFreeRampManager.Edit")]
        [InlineData("Wall:Parapet", "CreateParapetController.EditParapets")]
        [InlineData("FamilyInstance:Elevator", "ElevatorManger.Edit")]
        [InlineData("Group:Balcony", "BalconyManager.Edit")]
        [InlineData("FamilyInstance:Aproll", "AprollDesigner.EditAproll")]
        [InlineData("FamilyInstance:Footstep", "FootstepDesigner.Edit")]
        [InlineData("Element:ELFFillings", "FillingManage.EditExecute")]
        [InlineData("Element:PracticeDimension", "PracticeDimCreator.Edit")]
        public void EachSignReachesItsEditor(string element, string editor)
        {
            Assert.Equal(editor + ": 1|Succeeded", Run(element));
        }

        [Fact]
        public void UntaggedElementsAreDroppedBeforeTheEditor()
        {
            // The untagged floor, id 2, is missing from what the editor receives.
            Assert.Equal("RampManager.Edit: 1,3|Succeeded", Run("Floor:Ramp Floor Floor:Ramp"));
        }

        [Theory]
        [InlineData("", "请选定图元!|Succeeded")]
        [InlineData("Group", "无法获取正确的编辑信息|Failed")]
        [InlineData("Wall", "无法获取正确的编辑信息|Failed")]
        [InlineData("Floor:Ramp Wall:Parapet", "无法获取正确的编辑信息|Failed")]
        [InlineData("--version 2013 Group:Stairs", "当前打组的楼梯插件制作楼梯的Revit版本太低，仅支持2014或更高版本|Succeeded")]
        [InlineData("--version 2014 FamilyInstance:Elevator", "已打组的该电梯制作的Revit版本太低,仅仅支持2015及以上版本|Succeeded")]
        [InlineData("Group:Stairs Group:Stairs", "StairsManager.EditStairs: |编辑失败，分组不符合要求|Succeeded")]
        public void RefusesWithItsOwnMessage(string elements, string expected)
        {
            Assert.Equal(expected, Run(elements));
        }

        [Theory]
        [InlineData("Group:Stairs", "要移动图元，必须将该图元解除锁定。")]
        [InlineData("Floor:Ramp", "已对图元进行修改， 但不满足当前参数设置。 需要进行均匀调整。 应用“最佳拟合”对齐以完成此操作。")]
        [InlineData("Group:RampTwoColor", "已对图元进行修改， 但不满足当前参数设置。 需要进行均匀调整。 应用“最佳拟合”对齐以完成此操作。")]
        [InlineData("Wall:Parapet", "墙中的“封闭实体”图元完全不含实体")]
        [InlineData("FamilyInstance:Elevator", "请使用特殊形状竖井，不要使用结构形状竖井")]
        [InlineData("FamilyInstance:Aproll", "不符合最佳拟合的值已满足")]
        public void HidesNoWarningOnceTheEditIsDone(string element, string warning)
        {
            // Built apart from Run so that the same application can raise ProcessFailures after
            // the command.
            ExternalCommandData data = Program.Build(new[] { element });
            Run(data);
            Assert.Equal(new[] { warning }, data.Application.Application.ProcessFailures(warning));
        }

        [Fact]
        public void RefusesAGroupInsideAnotherGroup()
        {
            ExternalCommandData data = Program.Build(new[] { "Group:Stairs" });
            // Any valid GroupId counts as membership in another group. Id 2 needs no element in
            // the document, since the command only compares it with InvalidElementId.
            data.Application.ActiveUIDocument.Document.GetElement(new ElementId(1)).GroupId = new ElementId(2);
            Assert.Equal("图元所在组必须为项目组!|Failed", Run(data));
        }
    }
}
