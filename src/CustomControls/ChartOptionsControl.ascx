<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ChartOptionsControl.ascx.cs" Inherits="WebReports.CustomControls.ChartOptionsControl" %>
<asp:Panel ID="ChartOptionsPanel3DPieChart" runat="server" Visible="false">
    <asp:LinkButton ID="ChangeToDoughnutLinkButton" runat="server" Text="Show as Doughnut" OnClick="ChangeToDoughnutLinkButton_Click" />
    <dx:ASPxCheckBox ID="Pie3DCheckEditShowLabel" runat="server" Text="Show Labels" AutoPostBack="true" OnCheckedChanged="Pie3DCheckEditShowLabel_CheckedChanged" />
    <dx:ASPxLabel ID="Pie3DLabelLabelPosition" runat="server" Text="Label Position" />
    <asp:DropDownList ID="Pie3DDropDownLabelPosition" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Pie3DDropDownLabelPosition_SelectedIndexChanged">
        <asp:ListItem>Outside</asp:ListItem><asp:ListItem>Inside</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxCheckBox ID="CheckEditValuePercent" runat="server" Text="Values as Percentages" />
    <dx:ASPxLabel ID="Pie3DSeriesLabelExplodePoints" runat="server" Text="Exploded Points" />
    <asp:DropDownList ID="Pie3DSeriesDropDownExplodedPoints" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Pie3DSeriesDropDownExplodedPoints_SelectedIndexChanged">
        <asp:ListItem>None</asp:ListItem><asp:ListItem>All</asp:ListItem><asp:ListItem>MinValue</asp:ListItem><asp:ListItem>MaxValue</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="Pie3DSeriesLabelExplodeDist" runat="server" Text="Explode Distance %" />
    <asp:DropDownList ID="Pie3DSeriesDropDownExplodeDist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Pie3DSeriesDropDownExplodeDist_SelectedIndexChanged">
        <asp:ListItem>5</asp:ListItem><asp:ListItem Selected="true">10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>30</asp:ListItem>
    </asp:DropDownList>
</asp:Panel>
<asp:Panel ID="ChartOptionsPanel3DDoughnut" runat="server" Visible="false">
    <asp:LinkButton ID="ChangeToPie3DLinkButton" runat="server" Text="Show as Pie" OnClick="ChangeToPie3DLinkButton_Click" />
    <dx:ASPxCheckBox ID="DoughnutCheckEditShowLabels" runat="server" Text="Show Labels" AutoPostBack="true" OnCheckedChanged="DoughnutCheckEditShowLabels_CheckedChanged" />
    <dx:ASPxLabel ID="ASPxLabel6" runat="server" Text="Hole Radius %" />
    <asp:DropDownList ID="DoughnutChartHoleRadiusDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Doughnut3DSeriesHoleRadiusChanged">
        <asp:ListItem>30</asp:ListItem><asp:ListItem>45</asp:ListItem><asp:ListItem Selected="true">60</asp:ListItem><asp:ListItem>75</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="Label Position" />
    <asp:DropDownList ID="Doughnut3DLabelPositionDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Doughnut3DLabelPositionDropDown_SelectedIndexChanged">
        <asp:ListItem>Outside</asp:ListItem><asp:ListItem>Inside</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxCheckBox ID="DoughnutCheckEditShowPercentage" runat="server" Text="Values as Percentages" />
    <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="Exploded Points" />
    <asp:DropDownList ID="Dougnut3DExplodePointsDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Dougnut3DExplodePointsDropDown_SelectedIndexChanged">
        <asp:ListItem>None</asp:ListItem><asp:ListItem>All</asp:ListItem><asp:ListItem>MinValue</asp:ListItem><asp:ListItem>MaxValue</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="DoughtnutHoleRadiusLabel" runat="server" Text="Explode Distance %" />
    <asp:DropDownList ID="Doughnut3DExplodeDistDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Doughnut3DExplodeDistDropDown_SelectedIndexChanged">
        <asp:ListItem>5</asp:ListItem><asp:ListItem Selected="true">10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>30</asp:ListItem>
    </asp:DropDownList>
</asp:Panel>
<asp:Panel ID="ChartOptionsPanelLineGraph" runat="server" Visible="false">
    <asp:LinkButton ID="LinkButtonChangeToLine3D" runat="server" Text="Show in 3D" OnClick="LinkButtonChangeToLine3D_Click" />
    <dx:ASPxCheckBox ID="LineCheckEditShowLabels" runat="server" Text="Show Labels" AutoPostBack="true" OnCheckedChanged="LineCheckEditShowLabels_CheckedChanged" />
    <dx:ASPxLabel ID="LineSeriesLabelLabelAngle" runat="server" Text="Label Angle" />
    <asp:DropDownList ID="LineSeriesDropDownLabelAngle" runat="server" AutoPostBack="true" OnSelectedIndexChanged="LineSeriesDropDownLabelAngle_SelectedIndexChanged">
        <asp:ListItem>0</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem Selected="true">45</asp:ListItem><asp:ListItem>60</asp:ListItem><asp:ListItem>90</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="LineSeriesLabelMarkerKind" runat="server" Text="Marker" />
    <asp:DropDownList ID="LineSeriesDropDownMarkerKind" runat="server" AutoPostBack="true" OnSelectedIndexChanged="LineSeriesDropDownMarkerKind_SelectedIndexChanged">
        <asp:ListItem Selected="true">None</asp:ListItem><asp:ListItem>Square</asp:ListItem><asp:ListItem>Diamond</asp:ListItem><asp:ListItem>Triangle</asp:ListItem>
        <asp:ListItem>Inverted Triangle</asp:ListItem><asp:ListItem>Circle</asp:ListItem><asp:ListItem>Plus</asp:ListItem><asp:ListItem>Cross</asp:ListItem>
        <asp:ListItem>Star 3-points</asp:ListItem><asp:ListItem>Star 4-points</asp:ListItem><asp:ListItem>Star 5-points</asp:ListItem><asp:ListItem>Star 6-points</asp:ListItem>
        <asp:ListItem>Star 10-points</asp:ListItem><asp:ListItem>Pentagon</asp:ListItem><asp:ListItem>Hexagon</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="LineSeriesLabelMarkerSize" runat="server" Text="Marker Size" />
    <asp:DropDownList ID="LineSeriesDropDownMarkerSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="LineSeriesDropDownMarkerSize_SelectedIndexChanged">
        <asp:ListItem>4</asp:ListItem><asp:ListItem Selected="true">8</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>16</asp:ListItem>
    </asp:DropDownList>
</asp:Panel>
<asp:Panel ID="ChartOptionsPanelBarGraph" runat="server" Visible="false">
    <dx:ASPxCheckBox ID="BarCheckEditShowLabels" runat="server" Text="Show Labels" AutoPostBack="true" OnCheckedChanged="BarCheckEditShowLabels_CheckedChanged" />
    <dx:ASPxLabel ID="BarSeriesLabelLabelPosition" runat="server" Text="Label Position" />
    <dx:ASPxRadioButton ID="BarSeriesLabelPositionTop" runat="server" GroupName="BarLabelPosition" Text="Top" Checked="true" AutoPostBack="true" OnCheckedChanged="BarSeriesLabelPositionTop_CheckedChanged" />
    <dx:ASPxRadioButton ID="BarSeriesLabelPositionCenter" runat="server" GroupName="BarLabelPosition" Text="Center" AutoPostBack="true" OnCheckedChanged="BarSeriesLabelPositionCenter_CheckedChanged" />
</asp:Panel>
<asp:Panel ID="ChartOptionsPanel3DLine" runat="server" Visible="false">
    <asp:LinkButton ID="LinkButtonChangeToLine" runat="server" Text="Show in 2D" OnClick="LinkButtonChangeToLine_Click" />
    <dx:ASPxCheckBox ID="Line3DCheckEditShowLabels" runat="server" Text="Show Labels" AutoPostBack="true" OnCheckedChanged="Line3DCheckEditShowLabels_CheckedChanged" />
    <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Perspective Angle" />
    <asp:DropDownList ID="Line3DAngleDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Line3DAngleDropDown_SelectedIndexChanged">
        <asp:ListItem>0</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>60</asp:ListItem><asp:ListItem>90</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="ASPxLabel2" runat="server" Text="Zoom %" />
    <asp:DropDownList ID="Line3DZoomDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Line3DZoomDropDown_SelectedIndexChanged">
        <asp:ListItem>50</asp:ListItem><asp:ListItem Selected="true">100</asp:ListItem><asp:ListItem>150</asp:ListItem><asp:ListItem>200</asp:ListItem>
    </asp:DropDownList>
</asp:Panel>
<asp:Panel ID="ChartOptionsPanel3DStackedArea" runat="server" Visible="false">
    <asp:LinkButton ID="LinkButtonChangeToStackedArea" runat="server" Text="Show in 2D" OnClick="LinkButtonChangeToStackedArea_Click" />
    <dx:ASPxCheckBox ID="StackedArea3DShowLabels" runat="server" Text="Show Labels" AutoPostBack="true" OnCheckedChanged="StackedArea3DCheckEditShowLabels_CheckedChanged" />
    Transparency
    <asp:DropDownList ID="StackedArea3DTransparencyDropDown" runat="server">
        <asp:ListItem>0</asp:ListItem><asp:ListItem>100</asp:ListItem><asp:ListItem>200</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="ASPxLabel3" runat="server" Text="Perspective Angle" />
    <asp:DropDownList ID="StackedArea3DPerspectiveDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="StackedArea3DAngleDropDown_SelectedIndexChanged">
        <asp:ListItem>0</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>60</asp:ListItem><asp:ListItem>90</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="ASPxLabel4" runat="server" Text="Zoom %" />
    <asp:DropDownList ID="StackedArea3DZoomDropDown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="StackedArea3DZoomDropDown_SelectedIndexChanged">
        <asp:ListItem>50</asp:ListItem><asp:ListItem Selected="true">100</asp:ListItem><asp:ListItem>150</asp:ListItem><asp:ListItem>200</asp:ListItem>
    </asp:DropDownList>
</asp:Panel>
<asp:Panel ID="ChartOptionsPanel3DStackedbar" runat="server" Visible="false">
    <asp:LinkButton ID="LinkButtonChangeTo2DStackedBar" runat="server" Text="Show in 2D" OnClick="LinkButtonChangeTo2DStackedBar_Click" />
    <dx:ASPxCheckBox ID="StackedBar3DASPxCheckBoxShowLabels" runat="server" Text="Show Labels" AutoPostBack="true" OnCheckedChanged="StackedBar3DASPxCheckBoxShowLabels_CheckedChanged" />
    Transparency
    <asp:DropDownList ID="StackedBar3DDropDownListTransparency" runat="server">
        <asp:ListItem>0</asp:ListItem><asp:ListItem>100</asp:ListItem><asp:ListItem>200</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="Perspective Angle" />
    <asp:DropDownList ID="StackedBar3DDropDownListAngle" runat="server" AutoPostBack="true" OnSelectedIndexChanged="StackedBar3DDropDownListAngle_SelectedIndexChanged">
        <asp:ListItem>0</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>60</asp:ListItem><asp:ListItem>90</asp:ListItem>
    </asp:DropDownList>
    <dx:ASPxLabel ID="ASPxLabel9" runat="server" Text="Zoom %" />
    <asp:DropDownList ID="StackedBar3DDropDownListZoom" runat="server" AutoPostBack="true" OnSelectedIndexChanged="StackedBar3DDropDownListZoom_SelectedIndexChanged">
        <asp:ListItem>50</asp:ListItem><asp:ListItem Selected="true">100</asp:ListItem><asp:ListItem>150</asp:ListItem><asp:ListItem>200</asp:ListItem>
    </asp:DropDownList>
</asp:Panel>
<asp:Panel ID="ChartOptionsPanelStackedbar" runat="server" Visible="false">
    <asp:LinkButton ID="LinkButtonChangeTo3DStackedBar" runat="server" Text="Show in 3D" OnClick="LinkButtonChangeTo3DStackedBar_Click" />
    <dx:ASPxCheckBox ID="StackedBarASPxCheckBoxShowLabels" runat="server" Text="Show Labels" AutoPostBack="true" OnCheckedChanged="StackedBarASPxCheckBoxShowLabels_CheckedChanged" />
</asp:Panel>
<asp:Panel ID="ChartOptionsPanelStackedArea" runat="server" Visible="false">
    <asp:LinkButton ID="LinkButton1" runat="server" Text="Show in 3D" OnClick="LinkButton1_Click" />
    <dx:ASPxCheckBox ID="StackedAreaASPxCheckBoxShowLabels" runat="server" Text="Show Labels" AutoPostBack="true" OnCheckedChanged="StackedAreaASPxCheckBoxShowLabels_CheckedChanged" />
</asp:Panel>
