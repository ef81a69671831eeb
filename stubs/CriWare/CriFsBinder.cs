// Stand-in for the CRI file-system middleware's binder: a source of files to read from; none is bound here.
public class CriFsBinder
{
}
