/*
 * A bindable form model whose values are all strings. Each setter except SetNote stores the value
 * and raises PropertyChanged twice, first for the field's name and then for Error, so bound views
 * re-read both the value and the error summary. The string indexer validates a field by its name,
 * and Error joins the messages of every property the TypeDescriptor reports for this object.
 */
#pragma warning disable 1591

public sealed class PatientInputModel : System.ComponentModel.IDataErrorInfo, System.ComponentModel.INotifyPropertyChanged
{
	public string GetControl1()
	{
		return this.control1;
	}

	public void SetControl1(string value)
	{
		this.control1 = value;
		this.OnPropertyChanged("Control1");
		this.OnErrorChanged();
	}

	public string GetControl2()
	{
		return this.control2;
	}

	public void SetControl2(string value)
	{
		this.control2 = value;
		this.OnPropertyChanged("Control2");
		this.OnErrorChanged();
	}

	public string GetControl3()
	{
		return this.control3;
	}

	public void SetControl3(string value)
	{
		this.control3 = value;
		this.OnPropertyChanged("Control3");
		this.OnErrorChanged();
	}

	public string GetControl4()
	{
		return this.control4;
	}

	public void SetControl4(string value)
	{
		this.control4 = value;
		this.OnPropertyChanged("Control4");
		this.OnErrorChanged();
	}

	public string GetHeight()
	{
		return this.height;
	}

	public void SetHeight(string value)
	{
		this.height = value;
		// Height, width and radius are raised as H, W and R; only H and W have a matching rule in
		// the indexer, so these names and the indexer keys must stay aligned.
		this.OnPropertyChanged("H");
		this.OnErrorChanged();
	}

	public string GetIndex()
	{
		return this.index;
	}

	public void SetIndex(string value)
	{
		this.index = value;
		this.OnPropertyChanged("Index");
		this.OnErrorChanged();
	}

	public string GetNote()
	{
		return this.note;
	}

	public void SetNote(string value)
	{
		// Raises no event, so bindings relying on PropertyChanged are not told that the note
		// changed.
		this.note = value;
	}

	public string GetSex()
	{
		return this.sex;
	}

	public void SetSex(string value)
	{
		this.sex = value;
		this.OnPropertyChanged("Sex");
		this.OnErrorChanged();
	}

	public string GetWidth()
	{
		return this.width;
	}

	public void SetWidth(string value)
	{
		this.width = value;
		this.OnPropertyChanged("W");
		this.OnErrorChanged();
	}

	public string GetX()
	{
		return this.x;
	}

	public void SetX(string value)
	{
		this.x = value;
		this.OnPropertyChanged("X");
		this.OnErrorChanged();
	}

	public string GetY()
	{
		return this.y;
	}

	public void SetY(string value)
	{
		this.y = value;
		this.OnPropertyChanged("Y");
		this.OnErrorChanged();
	}

	public string GetRadius()
	{
		return this.radius;
	}

	public void SetRadius(string value)
	{
		this.radius = value;
		this.OnPropertyChanged("R");
		this.OnErrorChanged();
	}

	private void OnErrorChanged()
	{
		this.OnPropertyChanged("Error");
	}

	private void OnPropertyChanged(string propertyName)
	{
		// With no subscribers the event field is null and nothing is raised.
		if (this.PropertyChanged != null)
		{
			this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}

	public string this[string name] {
		get {
			int num = 0;
			string text = name;

			// A null name, and names without a rule such as Control1 or R, give an empty string,
			// meaning valid. For the numeric fields, a value that int.TryParse rejects, including
			// null, returns the message; for example, X = 12.5 fails and X = -3 passes.
			if (text != null)
			{
				if (!(text == "Index"))
				{
					if (!(text == "Sex"))
					{
						if (!(text == "X"))
						{
							if (!(text == "Y"))
							{
								if (!(text == "W"))
								{
									if (text == "H")
									{
										if (!int.TryParse(this.height, out num))
										{
											return "Enter only numbers in H Size";
										}
									}
								}
								else if (!int.TryParse(this.width, out num))
								{
									return "Enter only numbers in W Size";
								}
							}
							else if (!int.TryParse(this.y, out num))
							{
								return "Enter only numbers in Y Position";
							}
						}
						else if (!int.TryParse(this.x, out num))
						{
							return "Enter only numbers in X Position";
						}
					}
					else
					{
						// Sex is checked in two steps: abc gets the numbers message, while 2
						// parses but gets the 0-or-1 message.
						if (!int.TryParse(this.sex, out num))
						{
							return "Enter only numbers in Sex";
						}
						if (int.TryParse(this.sex, out num) && num != 0 && num != 1)
						{
							return "Enter only 0 for Male or 1 for Female in Sex";
						}
					}
				}
				else if (!int.TryParse(this.index, out num))
				{
					return "Enter only numbers in Index";
				}
			}
			return "";
		}
	}

	public string Error {
		get {
			string empty = string.Empty;
			global::System.ComponentModel.PropertyDescriptorCollection properties = global::System.ComponentModel.TypeDescriptor.GetProperties(this);

			foreach (global::System.ComponentModel.PropertyDescriptor item in properties) {
				string text = this[item.Name];

				if (text != string.Empty) {
					// Messages are joined with a comma and a space, so two failures give first,
					// second; with no failures, null is returned instead of an empty string.
					empty = empty + ((empty.Length == 0) ? "" : ", ") + text;
				}
			}
			if (!string.IsNullOrEmpty(empty)) {
				return empty;
			}
			return null;
		}
	}

	private string control1;

	private string control2;

	private string control3;

	private string control4;

	private string height;

	private string index;

	private string note;

	private string sex;

	private string width;

	private string x;

	private string y;

	private string radius;

	public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
}
