// hardware is the keyboard control: MnInput reads its axes as under input.
public enum InputType
{
	input,
	gyro,
	other,
	hardware = input
}
