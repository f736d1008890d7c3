<%@ Page Language="C#" %>
<%@ Register TagPrefix="brx" Namespace="BrineRix.WebControls" Assembly="BrineRix.WebControls" %>
<script runat="server">
	void Page_Init(object sender, EventArgs e)
	{
		RuntimeTemplate template = new RuntimeTemplate();
		template.CreateTemplate += delegate(object s, RuntimeTemplateEventArgs args)
		{
			Label item = new Label();
			item.DataBinding += delegate { item.Text = (string)DataBinder.GetDataItem(args.Container); };
			args.Container.Controls.Add(item);
		};
		Items.ItemTemplate = template;
	}

	void Page_Load(object sender, EventArgs e)
	{
		if(!IsPostBack)
		{
			DefaultButtonSetting setting = new DefaultButtonSetting();
			setting.ControlID = "Name";
			setting.ButtonID = "Save";
			Buttons.Settings.Add(setting);
			Items.DataSource = new string[] { "Red", "Green", "Blue" };
			Items.DataBind();
		}
	}

	void Clicked(object sender, EventArgs e)
	{
		Result.Text = ((Button)sender).ID + " clicked";
	}
</script>
<html>
<body>
	<form runat="server">
		<brx:DefaultButtons ID="Buttons" runat="server">
			<brx:DefaultButtonSetting ControlID="Query" ButtonID="Search" />
		</brx:DefaultButtons>
		<asp:TextBox ID="Query" runat="server" />
		<asp:Button ID="Search" runat="server" Text="Search" OnClick="Clicked" />
		<asp:TextBox ID="Name" runat="server" EnableViewState="false" />
		<asp:Button ID="Save" runat="server" Text="Save" OnClick="Clicked" />
		<asp:Label ID="Result" runat="server" />
		<asp:Repeater ID="Items" runat="server" />
	</form>
</body>
</html>
