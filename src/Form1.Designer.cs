namespace IntercomProgramSoft
{
    partial class Form1
    {
    }
}
