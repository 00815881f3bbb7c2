/*
 * The result of the last play, held by GameManager.ResultData for the result screen.
 */
public class RESULTDATA
{
}
