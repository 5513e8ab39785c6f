namespace AlnoZo
{
}
