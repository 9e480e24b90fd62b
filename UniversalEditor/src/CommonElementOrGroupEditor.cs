/*
 * Reads a string stored under the field "StringSign" of one fixed extensible-storage schema on
 * Revit groups and elements, and passes a selected object to the editor of its module. The read
 * methods return false with an empty string when the input, the schema or the stored entity is
 * absent, and return true once the field has been read. The Edit methods follow one sequence:
 * check the Revit version where needed, make a view of the required kind usable, attach
 * warning-suppression handlers to the application's FailuresProcessing event, call the module's
 * manager, then detach those handlers in a finally block. Failures are shown to the user through
 * HYMessageBox and are not returned to the caller.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using WelviVio.Controls;

namespace UniversalEditor
{
    /// <summary>
    /// Holds no state of its own. The only shared state it touches is the static window-handle
    /// fields of other classes, which the parapet, elevator and Aproll editors fill on first use.
    /// </summary>
    public static class CommonElementOrGroupEditor
    {

        /// <summary>
        /// Returns true once the schema's entity is found on the group. strSign is set to "" first,
        /// so every false return leaves a defined empty value. A true result can still carry an
        /// empty string, so callers must test both the bool and the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ReadExtendInfoFromGroup(Group group, out string strSign)
        {
            strSign = "";

            if (group == null)
            {
                return false;
            }

            // Schema.Lookup gives null when the schema is not in memory in the current Revit
            // session, and the method then reports false without touching the group.
            Schema schema = Schema.Lookup(new Guid("90d19492-556a-4d48-9e28-5458c35db11f"));
            if (schema == null)
            {
                return false;
            }

            Entity entity = group.GetEntity(schema);
            if (entity == null)
            {
                return false;
            }
            // GetEntity hands back an entity without a schema when nothing is stored for this
            // schema on the group, so this check, not the null test above, is what normally
            // rejects groups that carry no data.
            if (entity.Schema == null)
            {
                return false;
            }

            // The field name must match the schema definition exactly. Get<string> then returns
            // the stored text.
            Field field = schema.GetField("StringSign");
            strSign = entity.Get<string>(field);
            return true;
        }
        /// <summary>
        /// Follows the same steps as the group overload, but for any Element. Group derives from
        /// Element, so a group held in an Element variable is handled here with the same result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ReadExtendInfoFromElement(Element elem, out string strSign)
        {
            strSign = "";
            if (elem == null)
            {
                return false;
            }
            Schema schema = Schema.Lookup(new Guid("90d19492-556a-4d48-9e28-5458c35db11f"));
            if (schema == null)
            {
                return false;
            }
            Entity entity = elem.GetEntity(schema);
            if (entity == null)
            {
                return false;
            }
            if (entity.Schema == null)
            {
                return false;
            }
            Field field = schema.GetField("StringSign");
            strSign = entity.Get<string>(field);
            return true;
        }


        /// <summary>
        /// Filters the list to the elements that carry a non-empty sign and requires all of those
        /// signs to be equal. Example: signs "A", none, "", "A" give true, strSign "A", and a list
        /// of the first and fourth elements. Signs "A", "B" return false at the second element,
        /// with strSign "A" and the list unchanged. An empty list gives true, "" and an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ReadExtendInfoFromElement(ref List<Element> lstElems, out string strSign)
        {
            strSign = "";
            if (lstElems == null)
            {
                return false;
            }
            Schema schema = Schema.Lookup(new Guid("90d19492-556a-4d48-9e28-5458c35db11f"));
            if (schema == null)
            {
                return false;
            }
            // Kept elements are collected in a separate list because the input is being
            // enumerated. The caller's list is replaced only after the loop completes.
            List<Element> lstNewElems = new List<Element>();

            foreach (Element elem in lstElems)
            {
                Entity entity = elem.GetEntity(schema);
                if (entity != null && entity.Schema != null)
                {
                    Field field = schema.GetField("StringSign");
                    string s = entity.Get<string>(field);
                    // An element with an empty sign is skipped, so it is dropped from the result
                    // but does not break agreement among the others.
                    if (s == "")
                    {
                        continue;
                    }
                    // The first non-empty sign becomes the reference value that every later sign
                    // must equal.
                    if (strSign == "")
                    {
                        strSign = s;
                    }
                    // Returning here leaves lstElems as it was passed in, because the replacement
                    // happens only after the loop.
                    if (strSign != s)
                    {
                        return false;
                    }
                    lstNewElems.Add(elem);
                }
            }
            // Clear empties the list object the caller passed in, along with every other reference
            // to that object. The ref parameter is then pointed at the new list, so the caller's
            // variable holds only the matching elements.
            lstElems.Clear();
            lstElems = lstNewElems;
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditDoubleRunStair(Autodesk.Revit.UI.ExternalCommandData commandData, Group group)
        {
            try
            {
                #region 版本检查

                // VersionNumber is the Revit version as a string. Example: "2013" converts to
                // 2013, which is below 2014, so the message is shown and the method stops before
                // any view switch or handler is attached. A non-numeric string makes
                // Convert.ToInt32 throw, and the outer catch turns that into the generic failure
                // message.
                string curVersionNumber = commandData.Application.Application.VersionNumber;
                if (Convert.ToInt32(curVersionNumber) < 2014)
                {
                    HYMessageBox.Show("当前打组的楼梯插件制作楼梯的Revit版本太低，仅支持2014或更高版本");
                    return;
                }
                #endregion

                HYView.CmdViewType cmdType = HYView.CmdViewType.Stairs;
                // Returning on a failed view switch happens before any handler is attached, so
                // nothing needs detaching on this path.
                if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
                {
                    return;
                }

                // Each HideWarningKit is built with one message text and subscribed to the
                // application-wide FailuresProcessing event. While attached, its handler sees
                // failures from every transaction processed in the application, not only those of
                // the stair edit.
                StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hide = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("无法移动通过“阵列”和“镜像”操作组合的成员组。");
                commandData.Application.Application.FailuresProcessing += hide.OnFailuresProcessing;

                StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hideWarningKit = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("通过将旋转后的图元复制到新的位置，可以完成对图元的移动。");
                commandData.Application.Application.FailuresProcessing += hideWarningKit.OnFailuresProcessing;

                StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hideWarningKit2 = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("尚未在当前平面视图中移动该图元，因此将使用转动进行解决");
                commandData.Application.Application.FailuresProcessing += hideWarningKit2.OnFailuresProcessing;

                StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hideWarningKit3 = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("无法显示位置请求。");
                commandData.Application.Application.FailuresProcessing += hideWarningKit3.OnFailuresProcessing;

                StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hideWarningKit4 = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("将在已复制的“成组和关联”操作中取消成员组");
                commandData.Application.Application.FailuresProcessing += hideWarningKit4.OnFailuresProcessing;

                StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hideWarningKit5 = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("要移动图元，必须将该图元解除锁定。");
                commandData.Application.Application.FailuresProcessing += hideWarningKit5.OnFailuresProcessing;

                // The inner try/finally removes all six handlers even when EditStairs throws. The
                // exception then reaches the outer catch, which shows the same message as a false
                // return.
                try
                {
                    StairsModuleAndEdit.StairsModel.Manage.StairsManager manager = new StairsModuleAndEdit.StairsModel.Manage.StairsManager(commandData);
                    if (!manager.EditStairs(group))
                    {
                        HYMessageBox.Show("编辑失败，分组不符合要求");
                    }
                }
                finally
                {
                    // Each removal uses the same instance that was added. A newly built kit would
                    // not match, and the original handler would stay attached.
                    commandData.Application.Application.FailuresProcessing -= hide.OnFailuresProcessing;
                    commandData.Application.Application.FailuresProcessing -= hideWarningKit.OnFailuresProcessing;
                    commandData.Application.Application.FailuresProcessing -= hideWarningKit2.OnFailuresProcessing;
                    commandData.Application.Application.FailuresProcessing -= hideWarningKit3.OnFailuresProcessing;
                    commandData.Application.Application.FailuresProcessing -= hideWarningKit4.OnFailuresProcessing;
                    commandData.Application.Application.FailuresProcessing -= hideWarningKit5.OnFailuresProcessing;
                }
            }
            catch (Exception)
            {
                HYMessageBox.Show("编辑失败，分组不符合要求");
            }


        }
        /// <summary>
        /// Uses a single HideWarningAndErroringKit built from a list of message texts instead of
        /// several HideWarningKit instances. Any exception, including one from the view switch,
        /// ends in the ramp failure message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditCarRamp(Autodesk.Revit.UI.ExternalCommandData commandData, List<Autodesk.Revit.DB.Floor> lstFloors)
        {
            try
            {
                HYView.CmdViewType cmdType = HYView.CmdViewType.CarRamp;
                if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
                {
                    return;
                }

                HYArchMethodLibrary.Utils.HideWarningAndErroringKit hide = new HYArchMethodLibrary.Utils.HideWarningAndErroringKit(new List<string>() { "已对图元进行修改， 但不满足当前参数设置。 需要进行均匀调整。 应用“最佳拟合”对齐以完成此操作。" }, 0);
                commandData.Application.Application.FailuresProcessing += hide.OnFailuresProcessing;

                try
                {
                    CarRampCreateAndEdit.RampManager manager = new CarRampCreateAndEdit.RampManager(commandData);
                    // The floors list is passed as given. A false result means the manager
                    // rejected it, and the user is shown the message.
                    if (!manager.Edit(lstFloors))
                    {
                        HYMessageBox.Show("编辑失败，专用无障碍坡道不符合要求");
                    }
                }
                finally
                {
                    commandData.Application.Application.FailuresProcessing -= hide.OnFailuresProcessing;
                }
            }
            catch
            {
                HYMessageBox.Show("编辑失败，专用无障碍坡道不符合要求");
            }
        }
        /// <summary>
        /// Uses the same pattern and suppressed message as the car ramp editor, but takes a group
        /// and switches to the Ramp view type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditBarrierFreeRamp(Autodesk.Revit.UI.ExternalCommandData commandData, Group group)
        {
            try
            {
                HYView.CmdViewType cmdType = HYView.CmdViewType.Ramp;
                if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
                {
                    return;
                }


                HYArchMethodLibrary.Utils.HideWarningAndErroringKit hide = new HYArchMethodLibrary.Utils.HideWarningAndErroringKit(new List<string>() { "已对图元进行修改， 但不满足当前参数设置。 需要进行均匀调整。 应用“最佳拟合”对齐以完成此操作。" }, 0);
                commandData.Application.Application.FailuresProcessing += hide.OnFailuresProcessing;

                try
                {
                    HYRamp.RampDataManager.BarrierFreeRampManager manager = new HYRamp.RampDataManager.BarrierFreeRampManager(commandData);
                    if (!manager.Edit(group))
                    {
                        HYMessageBox.Show("编辑失败，分组不符合要求");
                    }
                }
                finally
                {
                    commandData.Application.Application.FailuresProcessing -= hide.OnFailuresProcessing;
                }
            }
            catch
            {
                HYMessageBox.Show("编辑失败，分组不符合要求");
            }
        }

        /// <summary>
        /// Has no catch, so exceptions from the view switch, the controller or EditParapets reach
        /// the caller. Once the handler is attached, the finally block still detaches it first. The
        /// kit is built with the BesidesMove option.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditParapet(Autodesk.Revit.UI.ExternalCommandData commandData, List<Autodesk.Revit.DB.Wall> lstWall)
        {
            HYView.CmdViewType cmdType = HYView.CmdViewType.Parapet;
            if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
            {
                return;
            }

            HYArchMethodLibrary.Utils.HideWarningAndErroringKit hide = new HYArchMethodLibrary.Utils.HideWarningAndErroringKit(new List<string>() { "墙中的“封闭实体”图元完全不含实体" }, HYArchMethodLibrary.Utils.HideWarningAndErroringKit.HideKitEnum.BesidesMove);
            commandData.Application.Application.FailuresProcessing += hide.OnFailuresProcessing;

            try
            {
                // The static handle is set only while it is still null. The first call captures
                // the main window handle of the current Revit process, and later calls reuse that
                // handle.
                if (Parapet.Controller.CreateParapetController._hWndRevit == null)
                {
                    Parapet.Controller.CreateParapetController._hWndRevit = new HYCodeBase.WinForm.WindowHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                }

                Parapet.Controller.CreateParapetController controller = new Parapet.Controller.CreateParapetController(commandData);
                controller.EditParapets(lstWall);
            }
            finally
            {
                commandData.Application.Application.FailuresProcessing -= hide.OnFailuresProcessing;
            }
        }

        /// <summary>
        /// Requires a version of at least 2015. Example: "2014" shows the message and returns. Uses
        /// the Stairs view type, as stair editing does. Has no catch, so exceptions reach the
        /// caller after the five handlers are removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditElevator(Autodesk.Revit.UI.ExternalCommandData commandData, FamilyInstance elevator)
        {
            string curVersionNumber = commandData.Application.Application.VersionNumber;
            if (Convert.ToInt32(curVersionNumber) < 2015)
            {
                HYMessageBox.Show("已打组的该电梯制作的Revit版本太低,仅仅支持2015及以上版本");
                return;
            }
            HYView.CmdViewType cmdType = HYView.CmdViewType.Stairs;
            if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
            {
                return;
            }

            // The handle is filled lazily from the current process's main window, as in the
            // parapet editor, and is kept for later calls.
            if (StairsModuleAndEdit.StairsModel.CmdPutElevator._hWndRevit == null)
            {
                StairsModuleAndEdit.StairsModel.CmdPutElevator._hWndRevit = new HYCodeBase.WinForm.WindowHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
            }

            StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hide = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("请使用特殊形状竖井，不要使用结构形状竖井");
            commandData.Application.Application.FailuresProcessing += hide.OnFailuresProcessing;

            StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hide2 = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("无法在原位创建几何图形的一个或多个元素。");
            commandData.Application.Application.FailuresProcessing += hide2.OnFailuresProcessing;

            StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hide3 = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("合法的“干净化”无法产生闭合或不相交的轮廓。为了解决问题，请使用有不同坐标的图元。");
            commandData.Application.Application.FailuresProcessing += hide3.OnFailuresProcessing;

            StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hide4 = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("所提供的尺寸标注已定义系统正在尝试驱动的值。系统将根据冗余情况，接受额外的尺寸标注或删除现有的尺寸标注。");
            commandData.Application.Application.FailuresProcessing += hide4.OnFailuresProcessing;

            StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hide5 = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("尝试向墙后面添加不受支持的内容");
            commandData.Application.Application.FailuresProcessing += hide5.OnFailuresProcessing;

            // Only a false result from manager.Edit produces the elevator message here. Exceptions
            // pass through this block after the finally clause has run.
            try
            {
                StairsModuleAndEdit.HYElevator.Manage.ElevatorManger manager = new StairsModuleAndEdit.HYElevator.Manage.ElevatorManger(commandData);
                if (!manager.Edit(elevator))
                {
                    HYMessageBox.Show("编辑失败，所选的电梯不符合要求");
                }
            }
            finally
            {
                commandData.Application.Application.FailuresProcessing -= hide.OnFailuresProcessing;
                commandData.Application.Application.FailuresProcessing -= hide2.OnFailuresProcessing;
                commandData.Application.Application.FailuresProcessing -= hide3.OnFailuresProcessing;
                commandData.Application.Application.FailuresProcessing -= hide4.OnFailuresProcessing;
                commandData.Application.Application.FailuresProcessing -= hide5.OnFailuresProcessing;
            }
        }

        /// <summary>
        /// Attaches no warning handlers and has no try block. Any Result other than Succeeded,
        /// including Cancelled, shows the balcony failure message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditBalcony(Autodesk.Revit.UI.ExternalCommandData commandData, Group group)
        {

            HYView.CmdViewType cmdType = HYView.CmdViewType.Ramp;
            if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
            {
                return;
            }

            Balcony.BalconyManager manager = new Balcony.BalconyManager(commandData);
            if (manager.Edit(group) != Autodesk.Revit.UI.Result.Succeeded)
            {
                HYMessageBox.Show("编辑失败，所选的阳台地面不符合要求");
            }
        }

        /// <summary>
        /// Sets the designer's window handle before attaching the handler, so the handle is already
        /// set if the view switch has returned early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditAproll(Autodesk.Revit.UI.ExternalCommandData commandData, FamilyInstance fiAproll)
        {
            HYView.CmdViewType cmdType = HYView.CmdViewType.Aproll;
            if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
            {
                return;
            }

            if (Aproll.AprollDesigner._hWndRevit == null)
            {
                Aproll.AprollDesigner._hWndRevit = new HYCodeBase.WinForm.WindowHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
            }

            StairsModuleAndEdit.StairsEdit.Common.HideWarningKit hw = new StairsModuleAndEdit.StairsEdit.Common.HideWarningKit("不符合最佳拟合的值已满足");
            commandData.Application.Application.FailuresProcessing += hw.OnFailuresProcessing;

            // Both a false result and an exception show the same message. The finally clause runs
            // after the catch, so the handler is detached in every case.
            try
            {
                Aproll.AprollDesigner designer = new Aproll.AprollDesigner(commandData);
                if (!designer.EditAproll(fiAproll))
                {
                    HYMessageBox.Show("编辑失败，所选的踏步不符合要求");
                }
            }
            catch
            {
                HYMessageBox.Show("编辑失败，所选的踏步不符合要求");
            }
            finally
            {
                commandData.Application.Application.FailuresProcessing -= hw.OnFailuresProcessing;
            }
        }

        /// <summary>
        /// A null commandData throws ArgumentNullException, which this method's own catch handles
        /// at once. The user therefore sees the failure message instead of an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditFootStep(Autodesk.Revit.UI.ExternalCommandData commandData, FamilyInstance fiFootstep)
        {
            try
            {
                if (commandData == null)
                {
                    throw new ArgumentNullException(nameof(commandData));
                }

                // Uses the Ramp view type, as the balcony and barrier-free ramp editors do.
                HYView.CmdViewType cmdType = HYView.CmdViewType.Ramp;
                if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
                {
                    return;
                }

                Footstep.CreateFootstep.FootstepDesigner designer = new Footstep.CreateFootstep.FootstepDesigner(commandData);
                if (!designer.Edit(fiFootstep))
                {
                    HYMessageBox.Show("编辑失败，所选的踏步不符合要求");
                }
            }
            catch
            {
                HYMessageBox.Show("编辑失败，所选的踏步不符合要求");
            }
        }

        /// <summary>
        /// Uses the Hatch view type. The result of EditExecute is not inspected, so only an
        /// exception leads to the failure message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditMultilayerFilling(Autodesk.Revit.UI.ExternalCommandData commandData, Element element)
        {
            try
            {
                HYView.CmdViewType cmdType = HYView.CmdViewType.Hatch;
                if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
                {
                    return;
                }

                WelviVio.Public.MultilayerFilling.FillingManage provider = new WelviVio.Public.MultilayerFilling.FillingManage(commandData);
                provider.EditExecute(element);
            }
            catch
            {
                HYMessageBox.Show("编辑失败，所选修订云线不符合要求");
            }
        }
        /// <summary>
        /// Uses the same pattern as the filling editor with the PracticeDimension view type. Only
        /// an exception from the view switch, the constructor or Edit shows the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EditPracticeDimension(Autodesk.Revit.UI.ExternalCommandData commandData, Element element)
        {
            try
            {
                HYView.CmdViewType cmdType = HYView.CmdViewType.PracticeDimension;
                if (HYView.SwitchView.SetUsableView(cmdType, commandData) != Autodesk.Revit.UI.Result.Succeeded)
                {
                    return;
                }


                HYDimensionModel.PracticeDimension.PracticeDimCreator provider = new HYDimensionModel.PracticeDimension.PracticeDimCreator(commandData);
                provider.Edit(element);
            }
            catch
            {
                HYMessageBox.Show("编辑失败，所选标注不符合要求");
            }
        }
    }
}
