/*
 * Revit command that works out which kind of generated object the current selection is and hands
 * it to the matching edit routine of CommonElementOrGroupEditor. A lone selected group must be a
 * top-level group, and the kind tag is read from the group itself. Any other selection, whether
 * one element or many, is passed by reference to ReadExtendInfoFromElement, which yields the tag
 * and may change the list. The tag then picks the routine: group-based routines get the group, the
 * Floor and Wall routines get the whole list cast to that type, and the rest get only its first
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using WelviVio.Controls;

namespace UniversalEditor
{
    //使用特性将命令注册
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class CmdUniversalEditor : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;
            var m_Doc = uiDoc.Document;
            var extendInfo = string.Empty;
            Group _group = null;
            List<Element> selectedElements = new List<Element>();
            var ids = uiDoc.Selection.GetElementIds();
            // An empty selection only prompts the user, so it returns Succeeded rather than
            // Failed.
            if (ids.Count <= 0)
            {
                HYMessageBox.Show("请选定图元!");
                return Result.Succeeded;
            }

            if (ids.Count == 1)
            {
                var _element = m_Doc.GetElement(ids.First());
                if (_element != null && _element is Group)
                {
                    _group = _element as Group;
                    // GroupId is valid when this group is itself a member of another group, and
                    // such nested groups are refused before any tag is read.
                    if (_group.GroupId != null && _group.GroupId != ElementId.InvalidElementId)
                    {
                        HYMessageBox.Show("图元所在组必须为项目组!");
                        uiDoc.RefreshActiveView();
                        return Result.Failed;
                    }

                    if (!CommonElementOrGroupEditor.ReadExtendInfoFromGroup(_group, out extendInfo))
                    {
                        HYMessageBox.Show("无法获取正确的编辑信息");
                        uiDoc.RefreshActiveView();
                        return Result.Failed;
                    }
                }
                else
                {
                    // A lone element that is not a group takes the same path as a multi-selection.
                    // If the id resolves to no element, extendInfo stays empty and the check below
                    // fails.
                    if (_element != null)
                    {
                        ids.ForEach(o => selectedElements.Add(m_Doc.GetElement(o)));
                        // selectedElements is passed by ref, so the routines below receive
                        // whatever list this call leaves behind.
                        if (!CommonElementOrGroupEditor.ReadExtendInfoFromElement(ref selectedElements, out extendInfo))
                        {
                            HYMessageBox.Show("无法获取正确的编辑信息");
                            uiDoc.RefreshActiveView();
                            return Result.Failed;
                        }
                    }
                }
            }
            else if (ids.Count > 1)
            {
                ids.ForEach(o => { selectedElements.Add(m_Doc.GetElement(o)); });
                if (!CommonElementOrGroupEditor.ReadExtendInfoFromElement(ref selectedElements, out extendInfo))
                {
                    HYMessageBox.Show("无法获取正确的编辑信息");
                    uiDoc.RefreshActiveView();
                    return Result.Failed;
                }
            }


            // Catches a read that succeeded without yielding a tag, as well as the unresolved
            // single id above.
            if (extendInfo == "")
            {
                HYMessageBox.Show("无法获取正确的编辑信息");
                uiDoc.RefreshActiveView();
                return Result.Failed;
            }


            // _group is set only when the selection was a single group; the element-based routines
            // use selectedElements instead. A tag that matches no branch edits nothing and still
            // ends in Succeeded.
            if (extendInfo == "Stairs")
            {
                CommonElementOrGroupEditor.EditDoubleRunStair(commandData, _group);
            }
            else if (extendInfo == "Ramp")
            {
                var floors = new List<Floor>();
                selectedElements.ForEach(o => floors.Add(o as Floor));
                CommonElementOrGroupEditor.EditCarRamp(commandData, floors);
            }
            else if (extendInfo == "RampTwoColor")
            {
                CommonElementOrGroupEditor.EditBarrierFreeRamp(commandData, _group);
            }
            else if (extendInfo == "Parapet")
            {
                var walls = new List<Wall>();
                selectedElements.ForEach(o => { walls.Add(o as Wall); });
                CommonElementOrGroupEditor.EditParapet(commandData, walls);
            }
            else if (extendInfo == "Elevator")
            {
                CommonElementOrGroupEditor.EditElevator(commandData, selectedElements.First() as FamilyInstance);
            }
            else if (extendInfo == "Balcony")
            {
                CommonElementOrGroupEditor.EditBalcony(commandData, _group);
            }
            else if (extendInfo == "Aproll")
            {
                CommonElementOrGroupEditor.EditAproll(commandData, selectedElements.First() as FamilyInstance);
            }
            else if (extendInfo == "Footstep")
            {
                CommonElementOrGroupEditor.EditFootStep(commandData, selectedElements.First() as FamilyInstance);
            }
            else if (extendInfo == "ELFFillings")
            {
                CommonElementOrGroupEditor.EditMultilayerFilling(commandData, selectedElements.First());
            }
            else if (extendInfo == "PracticeDimension")
            {
                // 尺寸练习编辑
                CommonElementOrGroupEditor.EditPracticeDimension(commandData, selectedElements.First());
            }

            // The edit routines' return values are not inspected, so any edit that gets this far
            // ends in Succeeded.
            uiDoc.RefreshActiveView();
            return Result.Succeeded;
        }
    }
}
