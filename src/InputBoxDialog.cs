/*
 * Shows a modal text-input prompt built in code. Build creates a fresh window, label, two buttons
 * and text box; each public Show method stores the prompt, title and default text in static
 * fields; and ShowDialogWindow runs Prepare to copy them into the controls before blocking on
 * ShowDialog. The button handlers write the answer and the entered text into one shared
 * DialogState and close the window, and that same instance is returned to the caller. Because all
 * settings are static, values from one call carry into the next unless they are overwritten.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

///<summary>
///<para>Permet de saisir ou de montrer un message à l'utilisateur</para>
///<para>Allows to enter strings and show message to the user</para>
///</summary>
///<example>DialogState res=InputBoxDialog.ShowWithLines(new string[]{"PROMPT","CAPTION","DEFAULT"});</example>
///<example>DialogState res=InputBoxDialog.ShowWithFont(new string[]{"PROMPT","CAPTION","DEFAULT"},new FontFamily("Calibri"),11);</example>
///<example>DialogState res=InputBoxDialog.ShowPrompt("PROMPT","CAPTION","DEFAULT",-1,-1);</example>
public sealed class InputBoxDialog
{
    private static Button cancelButton;
    private static Button okButton;
    private static Grid layoutGrid;
    private static Label promptLabel;
    private static TextBox inputTextBox;
    private static Viewbox viewbox;
    private static Window dialogWindow;
    private static string defaultText = string.Empty;
    private static string titleText = string.Empty;
    private static string promptText = string.Empty;
    /// <summary>
    /// A single state object is reused by every call and handed to every caller, so a result kept
    /// from an earlier dialog is reset when the next one opens.
    /// </summary>
    private static DialogState state = new DialogState();
    /// <summary>
    /// -1 means no position has been set; SetPositionLeft and SetPositionTop only store values of
    /// zero or more.
    /// </summary>
    private static int positionLeft = -1;
    private static int positionTop = -1;
    /// <summary>
    /// Creates every control anew so each dialog starts from a fresh window, since a closed WPF
    /// window cannot be shown again. Colors come from AppState.ChartColorSetValue and the icon from
    /// the install directory, so both must be available before the first call.
    /// </summary>
    public static void Build()
    {
        dialogWindow = new Window();
        promptLabel = new Label();
        okButton = new Button();
        cancelButton = new Button();
        inputTextBox = new TextBox();
        layoutGrid = new Grid();
        viewbox = new Viewbox();
        promptLabel.Name = "lblPrompt";
        promptLabel.Background = new SolidColorBrush(AppState.ChartColorSetValue.Color4);
        promptLabel.Foreground = new SolidColorBrush(AppState.ChartColorSetValue.Color5);
        promptLabel.FontFamily = new FontFamily("Microsoft Sans Serif");
        promptLabel.Margin = new Thickness(0, 0, 1, 1);
        promptLabel.FontSize = 11;
        promptLabel.BorderThickness = new Thickness(0);
        okButton.Name = "btnOK";
        okButton.Background = new SolidColorBrush(AppState.ChartColorSetValue.Color14);
        okButton.Foreground = new SolidColorBrush(AppState.ChartColorSetValue.Color15);
        okButton.Margin = new Thickness(1, 0, 0, 1);
        okButton.FontSize = 11;
        okButton.Width = 64;
        okButton.Height = 24;
        okButton.Content = "OK";
        okButton.Click += OnOkClick;
        cancelButton.Name = "btnCancel";
        cancelButton.Background = new SolidColorBrush(AppState.ChartColorSetValue.Color14);
        cancelButton.Foreground = new SolidColorBrush(AppState.ChartColorSetValue.Color15);
        cancelButton.Margin = new Thickness(1, 1, 0, 1);
        cancelButton.FontSize = 11;
        cancelButton.Width = okButton.Width;
        cancelButton.Height = okButton.Height;
        cancelButton.Content = "Cancel";
        cancelButton.Click += OnCancelClick;
        inputTextBox.Name = "txtInput";
        inputTextBox.Foreground = new SolidColorBrush(AppState.ChartColorSetValue.Color10);
        inputTextBox.Background = new SolidColorBrush(AppState.ChartColorSetValue.Color9);
        inputTextBox.Margin = new Thickness(0, 1, 0, 0);
        inputTextBox.VerticalContentAlignment = VerticalAlignment.Center;
        inputTextBox.FontSize = 11;
        inputTextBox.Width = 379;
        inputTextBox.Height = 25;
        inputTextBox.TabIndex = 0;
        // The first column takes the remaining width for the label and the text box. The second
        // column sizes to the buttons, and Auto ignores the 0.1 value.
        layoutGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.9, GridUnitType.Star) });
        layoutGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Auto) });
        layoutGrid.RowDefinitions.Add(new RowDefinition());
        layoutGrid.RowDefinitions.Add(new RowDefinition());
        layoutGrid.RowDefinitions.Add(new RowDefinition());
        Grid.SetRow(promptLabel, 0);
        Grid.SetColumn(promptLabel, 0);
        // The label spans the two rows beside OK and Cancel, and the text box spans both columns
        // in the third row.
        Grid.SetRowSpan(promptLabel, 2);
        Grid.SetRow(okButton, 0);
        Grid.SetColumn(okButton, 1);
        Grid.SetRow(cancelButton, 1);
        Grid.SetColumn(cancelButton, 1);
        Grid.SetRow(inputTextBox, 2);
        Grid.SetColumn(inputTextBox, 0);
        Grid.SetColumnSpan(inputTextBox, 2);
        layoutGrid.Margin = new Thickness(5);
        layoutGrid.Children.Add(promptLabel);
        layoutGrid.Children.Add(inputTextBox);
        layoutGrid.Children.Add(cancelButton);
        layoutGrid.Children.Add(okButton);
        viewbox.Margin = new Thickness(0);
        // Fill stretches the grid to the whole window without keeping its aspect ratio, so the
        // dialog's contents scale with the screen-relative size set below.
        viewbox.Stretch = Stretch.Fill;
        viewbox.Child = layoutGrid;
        viewbox.StretchDirection = StretchDirection.Both;
        dialogWindow.Background = new SolidColorBrush(AppState.ChartColorSetValue.Color1);
        // The window is a third of the primary screen's width and about a fifth of its height.
        dialogWindow.Width = SystemParameters.PrimaryScreenWidth / 3;
        dialogWindow.Height = SystemParameters.PrimaryScreenHeight / 5.5;
        dialogWindow.Content = viewbox;
        dialogWindow.Icon = new BitmapImage(new Uri(AppState.InstallDirectory + @"\Database\Images\leostar.ico"));
        dialogWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        dialogWindow.ResizeMode = ResizeMode.NoResize;
        dialogWindow.Name = "InputBoxDialog";
    }
    private static void Prepare()
    {
        // Clears the previous result, so closing the window with its title-bar button leaves
        // Answer as None with empty text.
        GetState().Answer = MessageBoxResult.None;
        GetState().Text = string.Empty;
        inputTextBox.Text = defaultText;
        promptLabel.Content = promptText;
        dialogWindow.Title = titleText;
        // Selects the whole default text so that typing replaces it.
        inputTextBox.SelectionStart = 0;
        inputTextBox.SelectionLength = inputTextBox.Text.Length;
        inputTextBox.Focus();
    }
    private static void OnCancelClick(object sender, RoutedEventArgs e)
    {
        GetState().Answer = MessageBoxResult.Cancel;
        GetState().Text = string.Empty;
        dialogWindow.Close();
    }
    private static void OnOkClick(object sender, RoutedEventArgs e)
    {
        GetState().Answer = MessageBoxResult.OK;
        // Only OK captures the typed text; Cancel stores an empty string.
        GetState().Text = inputTextBox.Text;
        dialogWindow.Close();
    }
    public static DialogState ShowWithLines(string[] args)
    {
        Build();
        // Trailing entries that are missing keep the previous call's values, so a one-element
        // array reuses the earlier title and default text; entries past the third are ignored.
        for (int i = 0; i < args.Length; i++) switch (i)
            {
                case 0: SetPrompt(args[i]); break;
                case 1: SetTitle(args[i]); break;
                case 2: SetDefaultText(args[i]); break;
            }
        return ShowDialogWindow();
    }
    public static DialogState ShowWithFont(string[] args, FontFamily family, double size)
    {
        Build();
        // The font is applied after Build, so it overrides the default size of 11.
        inputTextBox.FontFamily = family;
        inputTextBox.FontSize = size;
        for (int i = 0; i < args.Length; i++) switch (i)
            {
                case 0: SetPrompt(args[i]); break;
                case 1: SetTitle(args[i]); break;
                case 2: SetDefaultText(args[i]); break;
            }
        return ShowDialogWindow();
    }
    public static DialogState ShowPrompt(string strPrompt, string strTitle, string strDefault, int positionLeft, int positionTop)
    {
        Build();
        SetTitle(strTitle);
        SetPrompt(strPrompt);
        SetDefaultText(strDefault);
        // Negative positions leave the stored positions unchanged.
        SetPositionLeft(positionLeft);
        SetPositionTop(positionTop);
        return ShowDialogWindow();
    }
    private static DialogState ShowDialogWindow()
    {
        Prepare();
        // ShowDialog blocks until a button handler or the title bar closes the window, so the
        // state returned next holds the final answer.
        dialogWindow.ShowDialog();
        return GetState();
    }
    private static void SetPrompt(string _strPrompt) { promptText = _strPrompt; }
    private static void SetTitle(string _strTitle) { titleText = _strTitle; }
    private static void SetDefaultText(string _strDefault) { defaultText = _strDefault; }
    private static void SetPositionLeft(int _positionLeft) { if (_positionLeft >= 0) positionLeft = _positionLeft; }
    private static void SetPositionTop(int _positionTop) { if (_positionTop >= 0) positionTop = _positionTop; }
    private static DialogState GetState() { return state; }
}
