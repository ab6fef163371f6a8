window.P4B = {
  toggleRead: function () {
    var mark = document.getElementById('read');
    mark.innerHTML = mark.innerHTML ? '' : 'Read';
  }
};
